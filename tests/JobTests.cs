using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void ScoreCountsTheSecondsSurvived()
    {
        Host.objects.Clear();
        PlatformCharacterController player = new GameObject("Player").AddComponent<PlatformCharacterController>();
        for (int i = 0; i < 120; i++) Host.Frame(0.5f / 60f);
        Assert.Equal(1f, player.score, 3);
    }
}
