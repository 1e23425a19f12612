/*
 * Checks refusals and limits of the skill tree, the shop and loading by setting soul or flags
 * directly between commands.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules behind the screens: refusals and limits.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void SkillUnlockRefusesWithoutPrerequisiteWithConflictOrShortOfSoul()
    {
        NewGame();
        Run("key K", "click Canvas/Skill Tree/Heavy Strike");
        Assert.Equal("Unlock a skill before it first.", Text("Canvas/Skill Tree/Skill Unlock Message"));

        // Once Swift Strike and Heavy Strike are unlocked, Quick Strike is refused because an
        // unlocked skill excludes it.
        Run("click Canvas/Skill Tree/Swift Strike", "click Canvas/Skill Tree/Heavy Strike", "click Canvas/Skill Tree/Quick Strike");
        Assert.Equal("A skill that excludes this one is unlocked.", Text("Canvas/Skill Tree/Skill Unlock Message"));

        // Rolling back Heavy Strike removes the conflict, so with 199 soul, one short of 200, only
        // soul is lacking and nothing changes.
        Run("rightclick Canvas/Skill Tree/Heavy Strike");
        PlayerManager.instance.soulAmount = 199;
        Run("click Canvas/Skill Tree/Quick Strike");
        Assert.Equal("Not enough soul.", Text("Canvas/Skill Tree/Skill Unlock Message"));
        Assert.False(Get<SkillTreeSlot_UI>("Canvas/Skill Tree/Quick Strike").unlocked);
        Assert.Equal(199, PlayerManager.instance.soulAmount);
    }

    [Fact]
    public void BuyingFailsShortOfSoulAndDropsAt99Owned()
    {
        NewGame();
        // Goods 1 costs 20: 19 fails; 40 buys once, leaving 20.
        PlayerManager.instance.soulAmount = 19;
        Run("click Shopper/Shop Button", "click Canvas/Shop/Goods List/Goods 1", "click Canvas/Shop/Goods Window/Buy Button");
        Assert.Equal("Not enough soul.", Text("Canvas/Shop/Goods Window/Buy Message"));
        Assert.Equal("0", Text("Canvas/Shop/Goods Window/Owned"));

        PlayerManager.instance.soulAmount = 40;
        Run("click Canvas/Shop/Goods Window/Buy Button");
        // With the stack forced to 99, the next purchase still charges the last 20, but the count
        // stays 99 and the shopper throws the ore to x 6.
        Inventory.instance.materialStash[0].stackSize = 99;
        Run("click Canvas/Shop/Goods Window/Buy Button", "frames 10");
        Assert.Equal("99", Text("Canvas/Shop/Goods Window/Owned"));
        Assert.Equal(0, PlayerManager.instance.soulAmount);
        Assert.Equal(new Vector3(6, 0, 0), Program.Find("Iron Ore").transform.position);
        Assert.True(Playing("Shopper/Throw Sound"));
    }

    [Fact]
    public void LoadingFinishesOnlyAfterTheTipIsTyped()
    {
        // Clearing the tip flag after 200 frames holds loading through 400 more, past NewGame's
        // 600.
        Run("click Main Menu/Slot 1", "frames 200");
        UI.instance.gameTips.isGameTipsCompleted = false;
        Run("frames 400");
        Assert.True(Active("Canvas/Fade Screen/Load Slider"));
        Assert.Equal(0, Time.timeScale);

        UI.instance.gameTips.isGameTipsCompleted = true;
        Run("frames 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("Canvas/Game Tips"));
    }
}
