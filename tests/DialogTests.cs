/*
 * Checks that both dialogs follow the main window's language and that a port that cannot be opened
 * gives the open-failure message. Each test shows a MainForm and drives its modal dialogs through
 * Ui: a step runs while the dialog is open, and returning true ends the wait so Ui closes whatever
 * is left.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace IDO211846.Tests
{
    public class DialogTests
    {
        [Fact]
        public void BothDialogsShowTheLanguageChosenInTheMainWindow()
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                List<string> seen = new List<string>();
                for (int language = 0; language < 3; language++)
                {
                    // Setting the index raises cboLanguage_SelectedIndexChanged, so flg_Language
                    // holds this language before the menu click creates the dialog.
                    Ui.Find<ComboBox>(main, "cboLanguage").SelectedIndex = language;
                    Ui.Modal(main, () => Ui.Click(main, "mnuRead"), () =>
                    {
                        seen.Add(main.frmRead.Text + "|" + Ui.Find<Button>(main.frmRead, "btnCancel").Text);
                        return true;
                    }, 10000);
                    Ui.Modal(main, () => Ui.Click(main, "mnuWrite"), () =>
                    {
                        seen.Add(main.frmWrite.Text + "|" + Ui.Find<CheckBox>(main.frmWrite, "chboxWrite").Text);
                        return true;
                    }, 10000);
                }
                // There are six entries in loop order: for each language, the read dialog's pair
                // comes first, then the write dialog's.
                Assert.Equal(new[] {
                    "读频|取消", "写频|写频完成后关闭此窗口？",
                    "讀頻|取消", "寫頻|寫頻完成后關閉此窗口？",
                    "Read Information|No", "Write Information|Close after completion?" }, seen);
            }
        }

        [Fact]
        public void APortThatCannotBeOpenedGivesTheOpenFailureMessage()
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                Ui.Find<ComboBox>(main, "cboLanguage").SelectedIndex = 0;
                // No device exists at this path, so opening Comm has to fail.
                main.Comm.PortName = "/dev/ttyIDO211846-none";
                string shown = null;
                Ui.Press(main, "mnuRead", () => main.frmRead, "btnRead", () =>
                {
                    // The ?? keeps the text once it is found, because later steps see no message
                    // box and get null.
                    shown = Ui.CloseMessageBox() ?? shown;
                    return main.frmRead.IsDisposed;
                }, 10000);
                // CommucationError holds three languages per message, so index 0 is the open
                // failure in language 0, which was chosen above.
                Assert.Equal(main.CommucationError[0], shown);
                Assert.False(main.Comm.IsOpen);
            }
        }
    }
}
