/*
 * Drives the game through Program.Execute commands, each test starting at the main menu that
 * GameTest opens over an empty save folder. Most tests run NewGame, then click, hover, press keys
 * or run frames, and read back text, colours, active flags and component fields by scene path.
 * Tests that need a save on disk write it with FileDataHandler and call Program.Start again so the
 * menu reads it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each screen and its controls, used as the player uses them through the example's scenes.
/// </summary>
public class PlayTests : GameTest
{
    [Fact]
    public void SaveSlotsShowNoDataOrTheSavedTimeAndScene()
    {
        // The constructor already started the game over an empty folder, so Program.Start runs
        // again after writing, making the menu read slot 2; slot 1 has no file and shows No Data.
        new FileDataHandler(saveFolder, "slot2.save", true).Save(new GameData { sceneName = "Castle Mystery", lastPlayedTime = "2026-12-01 20:15" });
        Program.Start();

        Assert.True(Active("Main Menu/Slot 1/No Data"));
        Assert.False(Active("Main Menu/Slot 2/No Data"));
        Assert.Equal("2026-12-01 20:15", Text("Main Menu/Slot 2/Has Data/Time"));
        Assert.Equal("Castle Mystery", Text("Main Menu/Slot 2/Has Data/Scene"));
    }

    [Fact]
    public void ClickOnEmptySlotWritesNewSaveAndLoadsFirstLevel()
    {
        // One frame after clicking an empty slot the first level is active, and the file written
        // for slot 3 reads back with isNewGame set.
        Run("click Main Menu/Slot 3", "frames 1");

        Assert.Equal("Whispering Meadows", SceneManager.GetActiveScene().name);
        Assert.True(SaveFile(3).isNewGame);
    }

    [Fact]
    public void ClickOnSlotWithDataLoadsItsSceneWithSkillTreeAndBestiary()
    {
        // saveFileName and sceneName let slot 2 find its file and name the scene to load; only
        // Swift Strike and the Ancient Dragon page are stored as unlocked.
        GameData data = new GameData { saveFileName = "slot2.save", sceneName = "Ancient Battlefield" };
        data.skillTree.Add("Swift Strike", true);
        data.enemyCollections.Add("Ancient Dragon", true);
        new FileDataHandler(saveFolder, "slot2.save", true).Save(data);
        Program.Start();

        Run("click Main Menu/Slot 2", "frames 1");

        Assert.Equal("Ancient Battlefield", SceneManager.GetActiveScene().name);
        Assert.True(Get<SkillTreeSlot_UI>("Canvas/Skill Tree/Swift Strike").unlocked);
        Assert.True(Get<EnemyCollection>("Canvas/Bestiary/Ancient Dragon").isUnlocked);
        // Pages absent from the save still get a state after loading: the Fallen Knight page is
        // expected unlocked and the Slime page locked.
        Assert.True(Get<EnemyCollection>("Canvas/Bestiary/Fallen Knight").isUnlocked);
        Assert.False(Get<EnemyCollection>("Canvas/Bestiary/Slime").isUnlocked);
    }

    [Fact]
    public void DeletePromptDeletesTheSaveOrCancels()
    {
        // The first click creates slot 1's file; Program.Start then brings the menu back so the
        // slot shows data and its Delete button.
        Run("click Main Menu/Slot 1", "frames 1");
        Program.Start();
        string file = Path.Combine(saveFolder, "slot1.save");

        // Cancel must close the prompt and keep the file; only the second round, confirmed with
        // Delete, removes it and turns the slot back to No Data.
        Run("click Main Menu/Slot 1/Delete", "click Main Menu/Delete Prompt/Cancel");
        Assert.False(Active("Main Menu/Delete Prompt"));
        Assert.True(File.Exists(file));

        Run("click Main Menu/Slot 1/Delete");
        Assert.True(Active("Main Menu/Delete Prompt"));
        Run("click Main Menu/Delete Prompt/Delete");
        Assert.False(File.Exists(file));
        Assert.True(Active("Main Menu/Slot 1/No Data"));
    }

    [Fact]
    public void QuittingSavesSkillTreeAndBestiaryEncrypted()
    {
        NewGame();
        Run("key K", "click Canvas/Skill Tree/Swift Strike");

        Application.Quit();

        // The raw file text must not hold the skill's name, while each SaveFile call decodes it
        // through FileDataHandler with the same true flag. A new game already has the Slime page
        // unlocked and the Fallen Knight page locked.
        Assert.DoesNotContain("Swift", File.ReadAllText(Path.Combine(saveFolder, "slot1.save")));
        Assert.True(SaveFile(1).skillTree["Swift Strike"]);
        Assert.False(SaveFile(1).skillTree["Heavy Strike"]);
        Assert.True(SaveFile(1).enemyCollections["Slime"]);
        Assert.False(SaveFile(1).enemyCollections["Fallen Knight"]);
    }

    [Fact]
    public void LoadingScreenTypesTipFillsBarThenFadesOut()
    {
        // Two frames after choosing a slot the loading screen is up: time is stopped, UI input is
        // locked and the level music has not started.
        Run("click Main Menu/Slot 1", "frames 2");
        Assert.StartsWith("Loading", Get<Image>("Canvas/Fade Screen").sprite.name);
        Assert.Equal(0, Time.timeScale);
        Assert.True(UI.instance.UIInputLock);
        Assert.True(Active("Canvas/Game Tips"));
        Assert.False(Playing("AudioManager/Level BGM"));

        PlayerStats playerStats = PlayerManager.instance.player.playerStats;
        // Player invincibility marks the end of loading here; it must then wear off within 60 more
        // frames.
        RunUntil(() => playerStats.isInvincible);
        Assert.False(Active("Canvas/Fade Screen/Load Slider"));
        Assert.False(Active("Canvas/Game Tips"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Playing("AudioManager/Level BGM"));
        Assert.True(Playing("AudioManager/Ambience"));
        Assert.False(UI.instance.UIInputLock);
        Assert.Equal("Whispering Meadows", Text("Canvas/Scene Name"));
        RunUntil(() => !playerStats.isInvincible, 60);
    }

    [Fact]
    public void StartFadeInPlaysFailureMusicAndStopsAmbience()
    {
        NewGame();

        // StartFadeIn is called directly, and one frame lets the audio change take effect.
        Get<FadeScreen_UI>("Canvas/Fade Screen").StartFadeIn();
        Run("frames 1");

        Assert.True(Playing("AudioManager/Failed BGM"));
        Assert.False(Playing("AudioManager/Level BGM"));
        Assert.False(Playing("AudioManager/Ambience"));
    }

    [Fact]
    public void InventoryEquipsReplacesUnequipsAndThrows()
    {
        NewGame();
        // Two swords from goods 3 and two Iron Ore from goods 1, so the stash's first slot shows
        // 2.
        Buy(3, 2);
        Buy(1, 2);
        Run("key C");
        Assert.Equal("2", Text("Canvas/Character/Stash/Slot 1/Text"));

        // The first click equips one sword, the second equips the other and sends the first back,
        // so the slot still shows 1 and damage is 10 base plus 10, which is 20.
        Run("click Canvas/Character/Inventory/Slot 1", "click Canvas/Character/Inventory/Slot 1");
        Assert.Equal("Iron Sword", Get<Image>("Canvas/Character/CurrentEquipment/Weapon").sprite.name);
        Assert.Equal("1", Text("Canvas/Character/Inventory/Slot 1/Text"));
        Assert.Equal("20", Text("Canvas/Character/Stats/Damage/Value"));

        Run("click Canvas/Character/CurrentEquipment/Weapon");
        Assert.Null(Get<ItemSlot_UI>("Canvas/Character/CurrentEquipment/Weapon").item);
        Assert.Equal("2", Text("Canvas/Character/Inventory/Slot 1/Text"));
        Assert.Equal("10", Text("Canvas/Character/Stats/Damage/Value"));

        // With T, clicking a stash slot throws one Iron Ore; after 10 frames it lies at x 1.
        Run("key T", "click Canvas/Character/Stash/Slot 1", "frames 10");
        Assert.Equal("1", Text("Canvas/Character/Stash/Slot 1/Text"));
        Assert.Equal(new Vector3(1, 0, 0), Program.Find("Iron Ore").transform.position);
        Assert.True(Playing("Player/Throw Sound"));
    }

    [Fact]
    public void ToolTipsShowOnHover()
    {
        NewGame();
        Buy(3);
        Buy(1);
        // Leaving the inventory slot must hide the item tooltip before the stash slot's material
        // tooltip is read.
        Run("key C", "enter Canvas/Character/Inventory/Slot 1");
        Assert.Equal("+10 Damage", Text("Canvas/Item ToolTip/Effect"));
        Run("exit Canvas/Character/Inventory/Slot 1", "enter Canvas/Character/Stash/Slot 1");
        Assert.False(Active("Canvas/Item ToolTip"));
        Assert.Equal("Iron Ore", Text("Canvas/Material ToolTip/Name"));

        Run("enter Canvas/Character/Stats/Defense");
        Assert.Equal("Damage taken off each hit.", Text("Canvas/Stat ToolTip/Description"));
        Run("exit Canvas/Character/Stats/Defense");
        Assert.False(Active("Canvas/Stat ToolTip"));
    }

    [Fact]
    public void CraftingShowsCountsAndCraftsOnlyWithEnoughMaterials()
    {
        NewGame();
        Buy(1, 2);
        Run("key C", "click Canvas/Character/Craft List/Iron Sword");
        Assert.False(Active("Canvas/Character/Stash"));
        Assert.Equal("<color=red>2</color>/3", Text("Canvas/Character/Craft Window/Materials/Material 1/Text"));
        // With 2 of the 3 needed the craft is refused in red and no material is taken.
        Run("click Canvas/Character/Craft Window/Craft Button");
        Assert.Equal(Color.red, TextColor("Canvas/Character/Craft Window/Craft Message"));
        Assert.Equal("<color=red>2</color>/3", Text("Canvas/Character/Craft Window/Materials/Material 1/Text"));

        // A third ore makes 3 of 3; crafting uses all three, leaving a red 0 of 3, and puts the
        // sword first in the inventory.
        Buy(1);
        Run("key C", "click Canvas/Character/Craft List/Iron Sword", "click Canvas/Character/Craft Window/Craft Button");
        Assert.Equal("Crafted!", Text("Canvas/Character/Craft Window/Craft Message"));
        Assert.Equal("<color=red>0</color>/3", Text("Canvas/Character/Craft Window/Materials/Material 1/Text"));
        Assert.Equal("Iron Sword", Inventory.instance.inventory[0].data.itemName);

        Run("click Canvas/Character/Craft Window/Remind Button");
        Assert.False(Active("Canvas/Character/Craft Window/Materials"));
        Run("click Canvas/Character/Craft Window/Remind Message");
        Assert.True(Active("Canvas/Character/Craft Window/Materials"));
    }

    [Fact]
    public void ShopPausesListsGoodsAndSells()
    {
        NewGame();
        Run("click Shopper/Shop Button", "frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Active("Canvas/HUD"));
        Assert.Equal("Cost: 100", Text("Canvas/Shop/Goods List/Goods 4/Cost"));

        // Goods 1 costs 20, so soul drops from 500 to 480 at once, while the shop's soul label is
        // compared only after 100 frames.
        Run("click Canvas/Shop/Goods List/Goods 1", "click Canvas/Shop/Goods Window/Buy Button");
        Assert.Equal("1", Text("Canvas/Shop/Goods Window/Owned"));
        Assert.Equal(480, PlayerManager.instance.soulAmount);
        Run("frames 100");
        Assert.Equal("480", Text("Canvas/Shop/Soul"));

        // Leaving must undo the pause: time runs, the UI lock is off and the HUD and talk button
        // are back.
        Run("click Canvas/Shop/Exit Button");
        Assert.Equal(1, Time.timeScale);
        Assert.False(UI.instance.UILock);
        Assert.True(Active("Canvas/HUD"));
        Assert.True(Active("Shopper/Talk Button"));
    }

    [Fact]
    public void SkillTreeUnlocksRollsBackSuccessorsAndFadesLines()
    {
        NewGame();
        // From 500 soul, Swift Strike and Heavy Strike together cost 300, leaving 200; Quick
        // Strike's tooltip shows its price of 200.
        Run("key K", "click Canvas/Skill Tree/Swift Strike", "click Canvas/Skill Tree/Heavy Strike", "frames 100");
        Assert.Equal(Color.white, Get<Image>("Canvas/Skill Tree/Heavy Strike").color);
        Assert.Equal(1, Get<Image>("Canvas/Skill Tree/Line to Heavy Strike").color.a);
        Assert.Equal("200", Text("Canvas/Skill Tree/Soul"));
        Run("enter Canvas/Skill Tree/Quick Strike");
        Assert.Equal("Soul: 200", Text("Canvas/Skill ToolTip/Cost"));

        // Rolling back Swift Strike also rolls back its successor Heavy Strike, refunding all 300
        // back to 500, and the line to Heavy Strike fades to alpha 0.25.
        Run("rightclick Canvas/Skill Tree/Swift Strike", "frames 100");
        Assert.False(Get<SkillTreeSlot_UI>("Canvas/Skill Tree/Heavy Strike").unlocked);
        Assert.Equal(500, PlayerManager.instance.soulAmount);
        Assert.Equal(0.25f, Get<Image>("Canvas/Skill Tree/Line to Heavy Strike").color.a);
    }

    [Fact]
    public void BestiaryShowsLockedAndUnlockedPagesWithRankColours()
    {
        NewGame();
        Run("key B", "click Canvas/Bestiary/Slime");
        Assert.Equal("Slime", Text("Canvas/Bestiary/Page/Name"));
        Assert.Equal(Color.gray, TextColor("Canvas/Bestiary/Page/Damage"));
        Assert.Equal(Color.green, TextColor("Canvas/Bestiary/Page/Max Health"));

        Run("click Canvas/Bestiary/Fallen Knight");
        Assert.Equal("Elite", Text("Canvas/Bestiary/Page/Type"));
        Assert.Equal("???", Text("Canvas/Bestiary/Page/Name"));
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), TextColor("Canvas/Bestiary/Page/Damage"));

        // Setting isUnlocked directly opens the dragon's page without a save.
        Get<EnemyCollection>("Canvas/Bestiary/Ancient Dragon").isUnlocked = true;
        Run("click Canvas/Bestiary/Ancient Dragon");
        Assert.Equal(Color.red, TextColor("Canvas/Bestiary/Page/Damage"));
        Assert.Equal(Color.yellow, TextColor("Canvas/Bestiary/Page/Defense"));
        Assert.Equal(new Color(0, 255, 254, 1), TextColor("Canvas/Bestiary/Page/Critical Chance"));
    }

    [Fact]
    public void EnemyLevelLabelShowsLevelAndTurnsBack()
    {
        NewGame();
        Assert.Equal("3", Text("Enemy/Level/Text"));

        Run("click Enemy");
        Assert.Equal(180, Program.Find("Enemy").transform.eulerAngles.y);
        Assert.Equal(0, Program.Find("Enemy/Level").transform.eulerAngles.y);
    }

    [Fact]
    public void ElementSlotShowsSpriteOnlyWithHealthBarsAndPlayerNotKilling()
    {
        NewGame();
        Image image = Get<Image>("Canvas/HUD/Element Slot");
        Run("click Canvas/HUD/Element Slot");
        Assert.Equal("Burning", image.sprite.name);
        Assert.Equal(Color.white, image.color);

        // Either the player killing or health bars off hides the sprite by alpha 0; each flag is
        // reset before the next case, so only one condition fails at a time.
        PlayerManager.instance.player.isKilling = true;
        Run("click Canvas/HUD/Element Slot");
        Assert.Equal(0, image.color.a);
        PlayerManager.instance.player.isKilling = false;
        UI.instance.GetOptionsUI().healthBarUse = false;
        Run("click Canvas/HUD/Element Slot");
        Assert.Equal(0, image.color.a);

        // CleanUpSlot clears the sprite itself, not just its alpha.
        Get<ElementsPresentSlot_UI>("Canvas/HUD/Element Slot").CleanUpSlot();
        Assert.Null(image.sprite);
    }

    [Fact]
    public void MessageSlotShowsAndHidesItsToolTip()
    {
        NewGame();
        Run("enter Canvas/HUD/Message Slot");
        Assert.True(Active("Canvas/HUD/Message Slot/Message ToolTip"));
        Run("exit Canvas/HUD/Message Slot");
        Assert.False(Active("Canvas/HUD/Message Slot/Message ToolTip"));
    }

    [Fact]
    public void MenuKeysOpenAndCloseMenusUnlessLocked()
    {
        NewGame();
        // Opening the skill tree closes the character screen; K again closes it, and T turns throw
        // input on.
        Run("key C", "key K");
        Assert.True(Active("Canvas/Skill Tree"));
        Assert.False(Active("Canvas/Character"));
        Run("key K", "key T");
        Assert.True(Active("Canvas/HUD"));
        Assert.True(UI.instance.throwModuleInput);

        // B and T pressed under UILock, then B under UIInputLock: the bestiary stays closed and
        // throw input keeps its earlier true value.
        UI.instance.UILock = true;
        Run("key B", "key T");
        UI.instance.UILock = false;
        UI.instance.UIInputLock = true;
        Run("key B");
        Assert.False(Active("Canvas/Bestiary"));
        Assert.True(UI.instance.throwModuleInput);
    }
}
