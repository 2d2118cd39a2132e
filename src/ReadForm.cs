/*
 * Runs a confirm-then-read session over MainForm's shared Comm port. Load localizes the labels.
 * The read button opens the port, resets MainForm's shared counters and flags, and sends the
 * connect command up to three times. The timer then copies MainForm.ProgressCount onto the bar
 * until the transfer completes or times out. MainForm holds nearly all state, and its
 * Comm_DataReceived handler does the receiving; Cancel and closing both detach that handler, close
 * the port and bring the main window back.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace IDO211846
{
    public partial class ReadForm : Form
    {
        /// <summary>
        /// Every member of this form reaches the counters, flags, port and messages through this
        /// MainForm reference.
        /// </summary>
        MainForm pParentWin = null;//设置一个私有的Form变量来保存父窗口句柄

        public ReadForm(MainForm WinMain)
        {
            InitializeComponent();
            //保留父窗口句柄
            pParentWin = WinMain;
        }

        private void ReadForm_Load(object sender, EventArgs e)
        {
            // flg_Language selects 0, 1 or 2; any other value leaves the designer's English labels
            // and the title "ReadForm".
            switch (pParentWin.flg_Language)
            {
                case 0:// "简体中文"
                    this.Text = "读频";
                    btnRead.Text = "读频";
                    btnCancel.Text = "取消";
                    break;

                case 1://"繁体中文"
                    this.Text = "讀頻";
                    btnRead.Text = "讀頻";
                    btnCancel.Text = "取消";
                    break;

                case 2://"ENGLISH"
                    this.Text = "Read Information";
                    btnRead.Text = "Yes";
                    btnCancel.Text = "No";
                    break;
            }
        }

        /// <summary>
        /// The button is disabled first so a second click cannot restart the exchange midway. Only
        /// the normal path turns it back on, because the open-failure path disposes the form.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            //检测端口是否打开，没有则打开
            btnRead.Enabled = false;
            if (!pParentWin.Comm.IsOpen)
            {
                try
                {
                    pParentWin.Comm.Open();
                }
                catch (Exception)
                {
                    // Open-failure messages sit at CommucationError[flg_Language]; the no-answer
                    // message used below is three entries further on.
                    MessageBox.Show(pParentWin.CommucationError[pParentWin.flg_Language]);
                    pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
                    if (pParentWin.Comm.IsOpen)
                        pParentWin.Comm.Close();
                    pParentWin.Show();
                    pParentWin.TopMost = true;
                    CommRTimer.Enabled = false;
                    // 释放ReadForm中的所有非托管资源
                    Dispose();
                    return;
                }
            }

            prgRead.Value = 0;
            CommRTimer.Enabled = false;
            //初始化需要的变量
            pParentWin.ProgressCount = 0;
            pParentWin.CommTimerCount = 0;
            pParentWin.flg_CommState = 4;//正在发送,通信状态为读频操作
            pParentWin.AddrH = 0;
            pParentWin.AddrL = 16;
            pParentWin.RecvCnt = 0;
            // Removing before adding keeps exactly one Comm_DataReceived subscription, however
            // many times Yes is clicked.
            pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
            pParentWin.Comm.DataReceived += pParentWin.Comm_DataReceived;
            //清除发送接收缓冲区
            pParentWin.flg_Connect = true;
            // This method only ever sets flg_Connect to true, so an attempt counts as answered
            // only if something else clears it during a 200 ms wait.
            pParentWin.flg_CommCompleted = false;
            pParentWin.Comm.DiscardOutBuffer();
            pParentWin.Comm.DiscardInBuffer();
            // This handler sleeps on the UI thread, so the Windows Forms timer cannot tick until
            // it returns.
            CommRTimer.Enabled = true;
            // One send plus up to two retries, each followed by 200 ms, gives up after about 600
            // ms without an answer.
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
            // Still unanswered: report, detach and close. The closed port also stops the timer's
            // counting, since its first branch needs IsOpen.
            if (pParentWin.flg_Connect == true)
            {//没有连接上
                MessageBox.Show(pParentWin.CommucationError[3 + pParentWin.flg_Language]);
                pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
                pParentWin.Comm.Close();
            }
            btnRead.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
            if (pParentWin.Comm.IsOpen)
                pParentWin.Comm.Close();
            pParentWin.Show();
            pParentWin.TopMost = true;
            Dispose();
        }

        /// <summary>
        /// The designer sets no Interval, so the default 100 ms applies and tick 1001 (about 100 s)
        /// forces completion and closes the port. ProgressCount must stay within 0–102, the bar's
        /// Maximum, for the copy to succeed.
        /// </summary>
        private void CommRTimer_Tick(object sender, EventArgs e)
        {
            if ((!pParentWin.flg_CommCompleted) && (pParentWin.Comm.IsOpen))
            {
                pParentWin.CommTimerCount = pParentWin.CommTimerCount + 1;
                prgRead.Value = pParentWin.ProgressCount;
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
                // Once the transfer is finished or the port is closed, both counters are held at
                // zero on every later tick.
                pParentWin.ProgressCount = 0;
                pParentWin.CommTimerCount = 0;
            }
        }

        /// <summary>
        /// Runs for any close, including the title-bar button, and repeats the Cancel teardown
        /// while also stopping the timer.
        /// </summary>
        private void ReadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            pParentWin.Comm.DataReceived -= pParentWin.Comm_DataReceived;
            if (pParentWin.Comm.IsOpen)
                pParentWin.Comm.Close();
            pParentWin.Show();
            pParentWin.TopMost = true;
            CommRTimer.Enabled = false;
            // 释放ReadForm中的所有非托管资源
            Dispose();
        }
    }
}
