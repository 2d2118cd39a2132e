/*
 * Runs a confirm-then-write session over MainForm's shared Comm port and mirrors the read form
 * step for step. The one addition is a checkbox that sets MainForm.flg_CloseWrite. The write
 * button opens the port if needed and resets MainForm's counters with communication state 5. It
 * then sends the connect command up to three times, 200 ms apart, and the timer mirrors
 * ProgressCount on the bar with a 1000-tick cutoff. All shared state lives on MainForm, whose
 * Comm_DataReceived handler does the receiving.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace IDO211846
{
    public partial class WriteForm : Form
    {
        /// <summary>
        /// All counters, flags, the port and the localized messages are reached through this
        /// MainForm reference.
        /// </summary>
        MainForm pParentWin = null;//设置一个私有的Form变量来保存父窗口句柄

        public WriteForm(MainForm WinMain)
        {
            InitializeComponent();

            //保留父窗口句柄
            pParentWin = WinMain;
        }

        /// <summary>
        /// Only flg_Language values 0, 1 and 2 relabel the form; anything else keeps the designer's
        /// English texts and the title "WriteForm".
        /// </summary>
        private void WriteForm_Load(object sender, EventArgs e)
        {
            switch (pParentWin.flg_Language)
            {
                case 0:// "简体中文"
                    this.Text = "写频";
                    btnWrite.Text = "写频";
                    btnCancel.Text = "取消";
                    chboxWrite.Text = "写频完成后关闭此窗口？";
                    break;

                case 1://"繁体中文"
                    this.Text = "寫頻";
                    btnWrite.Text = "寫頻";
                    btnCancel.Text = "取消";
                    chboxWrite.Text = "寫頻完成后關閉此窗口？";
                    break;

                case 2://"ENGLISH"
                    this.Text = "Write Information";
                    btnWrite.Text = "Yes";
                    btnCancel.Text = "No";
                    chboxWrite.Text = "Close after completion?";
                    break;
            }
        }

        /// <summary>
        /// The button stays disabled across the blocking connect attempts and is re-enabled only at
        /// the end of the normal path.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            btnWrite.Enabled = false;
            if (!pParentWin.Comm.IsOpen)
            {
                try
                {
                    pParentWin.Comm.Open();
                }
                catch (Exception)
                {
                    // Open-failure text is looked up at CommucationError[flg_Language], while
                    // no-answer text comes from index 3 + flg_Language.
                    MessageBox.Show(pParentWin.CommucationError[pParentWin.flg_Language]);
                    pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
                    if (pParentWin.Comm.IsOpen)
                        pParentWin.Comm.Close();
                    pParentWin.Show();
                    pParentWin.TopMost = true;
                    CommWTimer.Enabled = false;
                    // 释放WriteForm中的所有非托管资源
                    Dispose();
                    return;
                }
            }

            prgWrite.Value = 0;
            CommWTimer.Enabled = false;
            //初始化需要的变量
            pParentWin.ProgressCount = 0;
            pParentWin.CommTimerCount = 0;
            pParentWin.flg_CommState = 5;//正在发送,通信状态为写频操作
            pParentWin.AddrH = 0;
            pParentWin.AddrL = 16;
            pParentWin.RecvCnt = 0;
            // Detaching and then attaching leaves exactly one Comm_DataReceived subscription even
            // after repeated clicks.
            pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
            pParentWin.Comm.DataReceived += pParentWin.Comm_DataReceived;
            //清除发送接收缓冲区
            pParentWin.flg_Connect = true;
            // flg_Connect has just been set true, and only an outside change to false during a 200
            // ms wait stops the retries.
            pParentWin.flg_CommCompleted = false;
            pParentWin.Comm.DiscardOutBuffer();
            pParentWin.Comm.DiscardInBuffer();
            // The timer is enabled here, but its ticks queue behind the Thread.Sleep calls on the
            // UI thread until this method returns.
            CommWTimer.Enabled = true;
            // First connect attempt; the two blocks below each resend after a 200 ms wait, so
            // about 600 ms pass before giving up.
            pParentWin.Comm.Write(pParentWin.bufCmdConnect, 0, pParentWin.bufCmdConnect.Length);
            Thread.Sleep(200);
            if (pParentWin.flg_Connect == true)
            {//没有连接上
                pParentWin.RecvCnt = 0;
                pParentWin.Comm.DiscardOutBuffer();
                pParentWin.Comm.DiscardInBuffer();
                pParentWin.Comm.Write(pParentWin.bufCmdConnect, 0, pParentWin.bufCmdConnect.Length);
            }
            Thread.Sleep(200);            
            if (pParentWin.flg_Connect == true)
            {//没有连接上
                pParentWin.RecvCnt = 0;
                pParentWin.Comm.DiscardOutBuffer();
                pParentWin.Comm.DiscardInBuffer();
                pParentWin.Comm.Write(pParentWin.bufCmdConnect, 0, pParentWin.bufCmdConnect.Length);
            }
            Thread.Sleep(200);
            // No answer after three attempts: show the message, detach and close, which also stops
            // the timer's first branch from counting.
            if (pParentWin.flg_Connect == true)
            {//没有连接上
                MessageBox.Show(pParentWin.CommucationError[3 + pParentWin.flg_Language]);
                pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
                pParentWin.Comm.Close();
            }
            btnWrite.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
            if (pParentWin.Comm.IsOpen)
                pParentWin.Comm.Close();
            pParentWin.Show();
            pParentWin.TopMost = true;
            CommWTimer.Enabled = false;
            // 释放WriteForm中的所有非托管资源
            Dispose();
        }

        /// <summary>
        /// flg_CloseWrite follows the box, and only changes when the user clicks it.
        /// </summary>
        private void chboxWrite_Click(object sender, EventArgs e)
        {
            // A Click on a CheckBox arrives after its state has toggled, so CheckState already
            // shows the new choice. The box starts checked in the designer.
            if (chboxWrite.CheckState == CheckState.Checked)
                pParentWin.flg_CloseWrite = true;
            else
                pParentWin.flg_CloseWrite = false;
        }

        /// <summary>
        /// With no Interval set, ticks come every 100 ms by default, so CommTimerCount passing 1000
        /// means about 100 s. At that point flg_CommCompleted is set and the port is closed.
        /// Assigning ProgressCount needs it within 0–102, the bar's Maximum.
        /// </summary>
        private void CommWTimer_Tick(object sender, EventArgs e)
        {
            if ((!pParentWin.flg_CommCompleted) && (pParentWin.Comm.IsOpen))
            {
                pParentWin.CommTimerCount = pParentWin.CommTimerCount + 1;
                prgWrite.Value = pParentWin.ProgressCount;
                if (pParentWin.CommTimerCount > 1000)
                {
                    pParentWin.flg_CommCompleted = true;
                    pParentWin.CommTimerCount = 0;
                    pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
                    pParentWin.Comm.Close(); 
                }
            }
            else
            {
                // After completion or a closed port, both counters are reset to zero on each
                // further tick.
                pParentWin.ProgressCount = 0;
                pParentWin.CommTimerCount = 0;
            }
        }

        /// <summary>
        /// Fires for every close and performs the same teardown as Cancel: detach, close if open,
        /// show MainForm on top, stop the timer, dispose.
        /// </summary>
        private void WriteForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
            if (pParentWin.Comm.IsOpen)
                pParentWin.Comm.Close();
            pParentWin.Show();
            pParentWin.TopMost = true;
            CommWTimer.Enabled = false;
            // 释放WriteForm中的所有非托管资源
            Dispose();
        }
    }
}
