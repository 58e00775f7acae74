/*
 * Drives the dialog and window managers inside a started game and inspects the windows found in
 * the scene. Showing a second dialog of the same kind reuses the one window and replaces its text
 * and actions, so only the latest handlers run. The button handlers hide the window rather than
 * destroy it. Server errors reach the screen through ErrorsManager as localized messages, and
 * HideAllWindows clears the open windows.
 */
using com.VelteRel;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace ZombiBattle.Tests
{
    public class WindowsTests
    {
        [Fact]
        public void MessageDialogShowsTheLatestTextAndOkRunsItsAction()
        {
            using var host = new TestHost();
            TestHost.StartGame();
            var done = new List<string>();

            DialogManager.ShowDialog(new WindowMessageArg("First") { ActionOk = () => done.Add("first") });
            DialogManager.ShowDialog(new WindowMessageArg("Second") { ActionOk = () => done.Add("second") });
            // The second ShowDialog reuses the first message window instead of adding another, so
            // exactly one is found.
            var window = Assert.Single(Object.FindObjectsOfType<WindowMessage>());
            Assert.Equal("Second", window.Message.text);
            // Only the second action runs, because the first one was replaced when the window was
            // reused.
            window.OnOkClick();

            Assert.Equal(new[] { "second" }, done);
            // Closing only deactivates the object, so it still exists for later dialogs.
            Assert.False(window.gameObject.activeSelf);
        }

        [Fact]
        public void YesNoDialogRunsTheChosenAction()
        {
            using var host = new TestHost();
            TestHost.StartGame();
            var done = new List<string>();

            DialogManager.ShowDialog(new WindowDialogArg("Buy?", Dialog.other) { ActionYes = () => done.Add("yes 1"), ActionNo = () => done.Add("no 1") });
            var window = Object.FindObjectOfType<WindowDialog>();
            // Yes runs the first dialog's action and hides the window before the second dialog
            // reuses it.
            window.OnYesClicked();
            DialogManager.ShowDialog(new WindowDialogArg("Leave?", Dialog.other) { ActionYes = () => done.Add("yes 2"), ActionNo = () => done.Add("no 2") });
            // The same instance is found, so reopening after a close reactivates the hidden
            // window.
            Assert.Same(window, Object.FindObjectOfType<WindowDialog>());
            window.OnNoClicked();

            Assert.Equal(new[] { "yes 1", "no 2" }, done);
            Assert.False(window.gameObject.activeSelf);
        }

        [Fact]
        public void ServerErrorIsShownByItsCode()
        {
            using var host = new TestHost();
            TestHost.StartGame();
            Game.Account.Authorize("android", "eve@test.com", "", "secret1", "", null, null);
            // Frames are pumped until the identity is set, so the arena call goes out as a
            // logged-in player.
            Assert.True(TestHost.Frames(() => DAOBase.IDENTITY != ""));

            // The server rejects this selection, and the text shown is looked up by the error's
            // key rather than taken from the server's message.
            Game.Arena.Select(404);

            Assert.True(TestHost.Frames(() => Object.FindObjectOfType<WindowMessage>() != null));
            Assert.Equal(LocalizationManager.Text("ServerError.arena.notAvailable"), Object.FindObjectOfType<WindowMessage>().Message.text);
        }

        [Fact]
        public void AnErrorWithNeitherNameNorMessageIsNotTakenForALostConnection()
        {
            using var host = new TestHost();
            TestHost.StartGame();

            // The error has an empty name, ErrorType.None and a null message; it must open no
            // window, whereas a lost connection would.
            ErrorsManager.ErrorHandle(new ErrorData(string.Empty, ErrorType.None, null, null));

            Assert.Null(Object.FindObjectOfType<WindowMessage>());
        }

        [Fact]
        public void HideAllWindowsClosesWhatIsOpen()
        {
            using var host = new TestHost();
            TestHost.StartGame();
            DialogManager.ShowDialog(new WindowMessageArg("One"));
            DialogManager.ShowDialog(new WindowDialogArg("Two", Dialog.other));
            // A message window and a yes/no window are both open, and each counts as an
            // NGUIWindow.
            Assert.Equal(2, Object.FindObjectsOfType<NGUIWindow>().Length);

            WindowsManager.HideAllWindows();

            // FindObjectsOfType skips inactive objects, so windows that were hidden no longer
            // count.
            Assert.Empty(Object.FindObjectsOfType<NGUIWindow>());
        }
    }
}
