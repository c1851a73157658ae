/*
 * Plays the scene through its jobs, one test each, starting from the state SceneTests leaves: the
 * scene loaded and one frame run. Tests drive it with Frames, PlayIntro and Give, which hovers,
 * clicks and runs a frame, then read the scripts' fields. Frame counts are at 60 a second.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// One test for each of the game's jobs (shared/JOBS.md).
public class JobTests : SceneTests
{
    [Fact]
    public void IntroStepsThroughItsLinesThenStartsTheBossPhase()
    {
        Assert.StartsWith("Welcome to the Game Workshop.", newKid.dialogueText.text);
        Assert.False(boss.enabled || newKid.GetComponent<Animator>().enabled || newKid.nameBox.activeSelf || newKid.blurredBackground.activeSelf);
        // The empty entry always passes StartsWith, so that step advances a line without checking
        // its text. Together with the first line and the final space below, the intro takes six
        // presses, as PlayIntro does.
        foreach(string line in new[] { "You're a quiet individual", "Suddenly you hear a large crowd", "", "It's the dreaded Game Squad!", "If you use whatever you can find" })
        {
            Frames(30, "space");
            Assert.StartsWith(line, newKid.dialogueText.text);
        }
        Assert.Equal(12, newKid.groupCharacters.Length);
        Assert.All(newKid.groupCharacters, sr => Assert.True(sr.color.a > 0.99f));

        Frames(30, "space");
        Assert.Equal(1, newKid.dialogueMode);
        Assert.True(boss.enabled && newKid.GetComponent<Animator>().enabled && newKid.nameBox.activeSelf && newKid.blurredBackground.activeSelf);
        Assert.All(newKid.groupCharacters, sr => Assert.Equal(0f, sr.color.a));
    }

    [Fact]
    public void BossAppearsWithItsPortraitAndTitle()
    {
        PlayIntro();
        int i = Array.IndexOf(DgdMain.bossNames, boss.activeBoss);
        Assert.Same(boss.bossSprites[i], boss.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(bossTable[boss.activeBoss].title, newKid.nameText.text);
    }

    [Fact]
    public void EachSlotIsDealtADifferentItemWithItsPicture()
    {
        // Sorting both sides makes the check order-free: the 48 slots must hold every item name
        // exactly once.
        Assert.Equal(DgdMain.itemNames.OrderBy(item => item), inventory.inventorySlots.Select(slot => slot.item).OrderBy(item => item));
        Assert.All(inventory.inventorySlots, slot => Assert.Equal(slot.item, slot.itemImage.sprite.name));
    }

    [Fact]
    public void PointerOnASlotEnlargesItAndShowsItsName()
    {
        PlayIntro();
        InventoryItemScript slot = Hover(inventory.inventorySlots[0].item);
        Frames(1);
        Assert.Equal((1.2f, 1.2f, 20), (slot.transform.localScale.x, slot.transform.localScale.y, slot.itemImage.sortingOrder));
        Assert.Equal(slot.item, newKid.dialogueText.text);

        Send(slot, "OnMouseExit");
        Frames(1);
        Assert.Equal((1f, 1f, 12), (slot.transform.localScale.x, slot.transform.localScale.y, slot.itemImage.sortingOrder));
    }

    [Fact]
    public void WrongItemGetsTheBossReplyAndLeavesItInPlace()
    {
        PlayIntro();
        string active = boss.activeBoss;
        Give("Pillow");
        Frames(90);
        Assert.EndsWith("Try Again.", newKid.dialogueText.text);
        Assert.Equal((active, 12, false), (boss.activeBoss, boss.bosses.Count, boss.defeated));

        // The pointer still rests on the Pillow slot, so after space dismisses the reply, the
        // dialogue shows that slot's item again.
        Frames(1, "space");
        Frames(1);
        Assert.Equal("Pillow", newKid.dialogueText.text);
    }

    [Fact]
    public void WinningItemDefeatsTheBossAndTheNextComesOn()
    {
        // The stub's Debug.Log writes to standard error, so redirecting it lets the test see the
        // Defeated line logged in the giving frame.
        StringWriter log = new StringWriter();
        Console.SetError(log);
        PlayIntro();
        string beaten = boss.activeBoss;
        Give(bossTable[beaten].item);
        Assert.True(boss.defeated);
        Assert.Contains("Defeated", log.ToString());

        // 100 frames runs past the 90 frames that defeatTimerMax's 1.5 seconds makes at the stub's
        // 1/60 s step.
        Frames(100);
        Assert.False(boss.defeated);
        Assert.Equal(11, boss.bosses.Count);
        Assert.DoesNotContain(beaten, boss.bosses);
        Assert.Contains(boss.activeBoss, boss.bosses);
        Assert.Equal(bossTable[boss.activeBoss].title, newKid.nameText.text);
        // A fresh click is accepted, so both the select cooldown and the defeat are over.
        Assert.True(Give("Pillow").selected);
    }

    [Fact]
    public void BeatingEveryBossEndsTheGameAndSpacePlaysAgain()
    {
        PlayIntro();
        for(int i = 0; i < 12; i++)
        {
            Assert.Equal((bossTable[boss.activeBoss].title, boss.activeBoss), (newKid.nameText.text, boss.sr.sprite.name));
            Give(bossTable[boss.activeBoss].item);
            Frames(100);
        }
        Frames(30);
        Assert.StartsWith("Everyone in the Game Squad is gone now.", newKid.dialogueText.text);
        Assert.All(newKid.groupCharacters, sr => Assert.True(sr.color.a > 0.99f));
        Assert.False(newKid.nameBox.activeSelf || boss.enabled || newKid.GetComponent<Animator>().enabled);

        // A reload through Engine.Load replaces every object, and the fields set in the
        // constructor keep pointing at the old ones, so the new scene's text and boss are looked
        // up by name.
        Frames(2, "space");
        Assert.StartsWith("Welcome to the Game Workshop.", GameObject.Find("Dialogue Text").GetComponent<TextMeshPro>().text);
        Assert.Equal(12, GameObject.Find("Boss Character").GetComponent<BossScript>().bosses.Count);
    }
}
