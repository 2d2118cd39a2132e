/*
 * Runs whole read and write sessions against a Radio process on a serial link and checks that the
 * 0x0670-byte image arrives where it should. A radio that stops answering must give the no-answer
 * message and leave no DataReceived handler on the port. Each comparison leaves out the first 16
 * bytes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IDO211846.Tests
{
    public class LinkTests
    {
        /// <summary>
        /// A fixed seed gives the same bytes on every run, one byte for each address of bufData.
        /// </summary>
        static byte[] Pattern(int seed)
        {
            byte[] image = new byte[0x0670];
            new Random(seed).NextBytes(image);
            return image;
        }

        [Fact]
        public void ReadingFillsTheProgramsCopyWithTheRadiosMemory()
        {
            byte[] image = Pattern(1);
            using (Radio radio = new Radio("ttyUSB0", image))
            using (MainForm main = new MainForm())
            {
                main.Show();
                main.Comm.PortName = radio.Link;
                Ui.Press(main, "mnuRead", () => main.frmRead, "btnRead",
                    () => main.frmRead.prgRead.Value == main.frmRead.prgRead.Maximum, 20000);
                // Skip(0x10) leaves the first block out of the comparison.
                Assert.Equal(image.Skip(0x10), main.bufData.Skip(0x10));
                // With 0x0670 bytes, ShowData's lines start at 0000, 0010 and so on up to 0660, so
                // this line shows that the last block was stored and displayed.
                Assert.Contains("0660: " + BitConverter.ToString(image, 0x660, 16).Replace('-', ' '), Ui.Find<TextBox>(main, "txtData").Text);
            }
        }

        [Fact]
        public void WritingLeavesTheProgramsCopyInTheRadio()
        {
            byte[] image = Pattern(2);
            using (Radio radio = new Radio("ttyUSB1", null))
            using (MainForm main = new MainForm())
            {
                main.Show();
                main.Comm.PortName = radio.Link;
                image.CopyTo(main.bufData, 0);
                // The wait ends when the write dialog is disposed; CommCompleted closes it when
                // flg_CloseWrite is true, which is its initial value.
                Ui.Press(main, "mnuWrite", () => main.frmWrite, "btnWrite", () => main.frmWrite.IsDisposed, 20000);
                // The file may lag behind the dialog closing, so it is polled for up to 50 × 100
                // ms before the assertion.
                for (int i = 0; i < 50 && !File.ReadAllBytes(radio.Image).Skip(0x10).SequenceEqual(image.Skip(0x10)); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(image.Skip(0x10), File.ReadAllBytes(radio.Image).Skip(0x10));
                Assert.False(main.Comm.IsOpen);
            }
        }

        [Fact]
        public void ARadioThatDoesNotAnswerGivesTheNoAnswerMessage()
        {
            using (Radio radio = new Radio("ttyUSB2", null))
            using (MainForm main = new MainForm())
            {
                // The process is stopped before the port is set, so nothing ever answers the
                // handshake.
                radio.Silence();
                main.Show();
                Ui.Find<ComboBox>(main, "cboLanguage").SelectedIndex = 1;
                main.Comm.PortName = radio.Link;
                string shown = null;
                Ui.Press(main, "mnuRead", () => main.frmRead, "btnRead", () =>
                {
                    shown = Ui.CloseMessageBox() ?? shown;
                    return shown != null && !main.Comm.IsOpen;
                }, 20000);
                // The no-answer messages start at index 3, and language 1 was chosen above.
                Assert.Equal(main.CommucationError[3 + 1], shown);
                // Mono keeps SerialPort's DataReceived handlers under this key.
                object key = typeof(SerialPort).GetField("data_received", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main.Comm);
                // Component keeps event handlers in its Events list, so a null entry under this
                // key means no DataReceived handler remains.
                EventHandlerList handlers = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main.Comm);
                Assert.Null(handlers[key]);
            }
        }
    }
}
