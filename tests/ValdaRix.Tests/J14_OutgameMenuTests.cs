/*
 * Provides the Outgame helpers that the page tests share, and checks the menu bar, top bar and
 * tutorial arrows. Start boots a new game or a host on a saved directory, runs 11 seconds of
 * engine time and returns the scene's OutgameUIMain. Click fails the test unless the button can be
 * clicked, then invokes onClick. Part, Button and Text look up a child transform by name.
 */
using UnityEngine;
using UnityEngine.UI;
using ValdaRix.Common;
using ValdaRix.UI;
using Xunit;
using static ValdaRix.Environment.Constant;

namespace ValdaRix.Tests
{
    // Starts the program into scene 1 and clicks the outgame UI as a player would.
    public static class Outgame
    {
        public static OutgameUIMain Start(string dir = null)
        {
            // A null dir starts a new game; otherwise Host.Start loads the given directory, as the
            // tutorial test does with Application.persistentDataPath.
            if (dir == null) Game.Start(); else Host.Start(dir);
            EngineHost.Run(11f);
            return Object.FindObjectOfType<OutgameUIMain>();
        }

        public static void Click(Button button)
        {
            // Invoking onClick directly skips Unity's own interactable check, so this assertion
            // puts it back and names the button on failure.
            Assert.True(button.interactable && button.gameObject.activeInHierarchy, button.name + " can be clicked");
            button.onClick.Invoke();
        }

        public static T Part<T>(Component owner, string name) => owner.transform.Find(name).GetComponent<T>();

        public static Button Button(Component owner, string name) => Part<Button>(owner, name);

        public static string Text(Component owner, string name) => Part<TMPro.TextMeshProUGUI>(owner, name).text;
    }

    public class J14_OutgameMenuTests
    {
        [Fact]
        public void MenuBarOpensOnePageAtATimeAndClosesItAgainTopBarShowsWalletAndSettings()
        {
            var ui = Outgame.Start();
            var upgrades = Outgame.Button(ui.Menu, "BTN_Upgrades");
            Assert.False(ui.Page_Upgrade.gameObject.activeSelf || ui.Menu.Visible_XButton);

            Outgame.Click(upgrades);
            Assert.True(ui.Page_Upgrade.gameObject.activeSelf && ui.Menu.Visible_XButton);
            Assert.False(upgrades.interactable);
            // The X button sits midway between -500 and -418, so x must be -459.
            Assert.Equal((-500 + -418) / 2, Outgame.Part<RectTransform>(ui.Menu, "BTN_X").anchoredPosition.x);
            Assert.Equal("PopupButton1", Object.FindObjectOfType<AudioSource>().LastPlayed.name);

            Outgame.Click(Outgame.Button(ui.Menu, "BTN_Summons"));
            Assert.True(ui.Page_Summon.gameObject.activeSelf);
            Assert.False(ui.Page_Upgrade.gameObject.activeSelf || ui.Page_Weapon.gameObject.activeSelf);
            Assert.True(upgrades.interactable);

            Outgame.Click(Outgame.Button(ui.Menu, "BTN_X"));
            Assert.False(ui.Page_Summon.gameObject.activeSelf || ui.Menu.Visible_XButton);
            // Opening the same menu twice closes it again and returns CurMenuType to Main.
            ui.OpenMenu(E_MenuType.Weapon);
            ui.OpenMenu(E_MenuType.Weapon);
            Assert.False(ui.Page_Weapon.gameObject.activeSelf);
            Assert.Equal(E_MenuType.Main, ui.CurMenuType);

            Outgame.Click(Outgame.Button(ui.Top, "BTN_Settings"));
            Assert.True(ui.PopupStack.transform.Find("SettingsPopup").gameObject.activeSelf);

            UserData.AddGold(1234);
            UserData.AddGem(56);
            Assert.Equal(UserData.Currency.Gold.ToString(), Outgame.Text(ui.Top.GoldHud, "TMP_Value"));
            Assert.Equal(UserData.Currency.Gem.ToString(), Outgame.Text(ui.Top.GemHud, "TMP_Value"));
        }

        [Fact]
        public void TutorialArrowsWalkTheStepsFromAFreshSaveAndShowTheSavedStepAfterARestart()
        {
            var ui = Outgame.Start();
            Assert.False(ui.GO_TutoArrow_Upgrade.activeSelf || ui.GO_TutoArrow_Summon.activeSelf);

            UserData.LevelUp(); // the level first rises; the next bone eaten shows the level-up arrow
            EngineHost.Run(26f);
            Outgame.Click(ui.GO_TutoArrow_Upgrade.GetComponent<Button>());
            Assert.False(ui.GO_TutoArrow_Upgrade.activeSelf);

            // Restarting from the persistent data path reloads the saved onboarding step, so the
            // summon arrow is shown and clickable at once.
            ui = Outgame.Start(Application.persistentDataPath);
            Outgame.Click(ui.GO_TutoArrow_Summon.GetComponent<Button>());
            Assert.False(ui.GO_TutoArrow_Summon.activeSelf);
            // Clicking the summon arrow stores SummonTuto_Cleared as the saved progress.
            Assert.Equal((int)UserData.UserData_Battle.E_OnBoardingProgress.SummonTuto_Cleared, UserData.Battle.OnBoardingProgress);
        }
    }
}
