/*
 * Checks that input is ignored while a give is being handled: first in the select cooldown after a
 * wrong item, then while a beaten boss is leaving.
 */
using Xunit;

// The rules that giving an item rests on: the select cooldown and the boss's defeat.
public class RuleTests : SceneTests
{
    [Fact]
    public void DuringTheSelectCooldownClicksPointerAndSpaceAreIgnoredUntilItRunsOut()
    {
        PlayIntro();
        Give("Pillow");
        string reply = newKid.dialogueText.text;
        Frames(2, "space");
        InventoryItemScript winner = Give(bossTable[boss.activeBoss].item);
        Assert.Equal(reply, newKid.dialogueText.text);
        Assert.False(winner.selected || boss.defeated);

        // 60 frames is one second, the inventory's selectTimerMax, so the cooldown has run out.
        Frames(60);
        Send(winner, "OnMouseDown");
        Assert.True(boss.defeated);
    }

    [Fact]
    public void WhileTheBossIsBeingDefeatedClicksAndThePointerAreIgnored()
    {
        PlayIntro();
        Give(bossTable[boss.activeBoss].item);
        string reply = newKid.dialogueText.text;
        // 70 frames outlasts the 60-frame select cooldown but not the 90 frames of the 1.5 s
        // defeat timer.
        Frames(70);
        Assert.True(boss.defeated && inventory.selectTimer <= 0f);

        InventoryItemScript pillow = Give("Pillow");
        Assert.Equal(reply, newKid.dialogueText.text);
        Assert.False(pillow.selected);
    }
}
