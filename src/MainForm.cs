using System;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IDO211846
{
    /// <summary>
    /// Main window. It owns the serial link and its state, which ReadForm and WriteForm set up
    /// and tear down, and the program's copy of the radio's memory.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Index into cboLanguage's items and the offset within each group of three in
        /// CommucationError, so both must keep this language order.
        /// </summary>
        public byte flg_Language = 2;//0 简体中文, 1 繁体中文, 2 ENGLISH
        /// <summary>
        /// Three entries per message, one per language: message n in language k is at n * 3 + k, so
        /// 0..2 are the open failure and 3..5 the missing answer.
        /// </summary>
        public string[] CommucationError = new string[] {
            "串口打开失败！", "串口打開失敗！", "The serial port cannot be opened!",
            "对讲机没有响应！", "對講機沒有響應！", "The radio does not answer!" };
        public byte[] bufCmdConnect = Encoding.ASCII.GetBytes("CONNECT");
        /// <summary>
        /// flg_CommState 4 reads and 5 writes; AddrH and AddrL are the high and low byte of the
        /// current block's address.
        /// </summary>
        public byte flg_CommState, AddrH, AddrL, ProgressCount;
        public int CommTimerCount, RecvCnt;
        public bool flg_Connect, flg_CommCompleted;
        public bool flg_CloseWrite = true;//与 chboxWrite 的初始勾选一致
        /// <summary>
        /// 0x0670 bytes is 103 blocks of 16; the length must stay a multiple of 16 for ShowData and
        /// the block loop.
        /// </summary>
        public byte[] bufData = new byte[0x0670];//对讲机存储器在程序中的副本
        byte[] bufRecv = new byte[20];//读频应答: 'W' AddrH AddrL 0x10 和 16 字节
        public ReadForm frmRead;
        public WriteForm frmWrite;

        public MainForm()
        {
            InitializeComponent();
            // Mono never raises DataReceived: a background thread raises it through Mono's
            // own SerialPort.OnDataReceived while bytes wait, so the dialogs' handlers run.
            if (Type.GetType("Mono.Runtime") != null)
            {
                MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
                Thread pump = new Thread(delegate ()
                {
                    while (!IsDisposed)
                    {
                        try
                        {
                            // Handlers raised here run on this thread, not the UI thread.
                            if (Comm.IsOpen && Comm.BytesToRead > 0)
                                raise.Invoke(Comm, new object[] { null });
                        }
                        catch (Exception)
                        {//端口在读写中被关闭
                        }
                        Thread.Sleep(5);
                    }
                });
                // Background, so the pump does not keep the process alive after the window closes.
                pump.IsBackground = true;
                pump.Start();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // With no ports nothing is selected and Comm keeps its default PortName.
            cboPort.Items.AddRange(SerialPort.GetPortNames());
            if (cboPort.Items.Count > 0)
                cboPort.SelectedIndex = 0;
            // Raises cboLanguage_SelectedIndexChanged, which sets every text for the language.
            cboLanguage.SelectedIndex = flg_Language;
            ShowData();
        }

        private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            flg_Language = (byte)cboLanguage.SelectedIndex;
            switch (flg_Language)
            {
                case 0:// "简体中文"
                    this.Text = "对讲机写频软件";
                    mnuRead.Text = "读频";
                    mnuWrite.Text = "写频";
                    lblLanguage.Text = "语言";
                    lblPort.Text = "串口";
                    break;

                case 1://"繁体中文"
                    this.Text = "對講機寫頻軟件";
                    mnuRead.Text = "讀頻";
                    mnuWrite.Text = "寫頻";
                    lblLanguage.Text = "語言";
                    lblPort.Text = "串口";
                    break;

                case 2://"ENGLISH"
                    this.Text = "Radio Programmer";
                    mnuRead.Text = "Read";
                    mnuWrite.Text = "Write";
                    lblLanguage.Text = "Language";
                    lblPort.Text = "Port";
                    break;
            }
        }

        private void cboPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            Comm.PortName = cboPort.Text;
        }

        private void mnuRead_Click(object sender, EventArgs e)
        {
            // Kept in a field so CommCompleted can reach its progress bar; each click makes a new
            // dialog.
            frmRead = new ReadForm(this);
            frmRead.ShowDialog(this);
        }

        private void mnuWrite_Click(object sender, EventArgs e)
        {
            frmWrite = new WriteForm(this);
            frmWrite.ShowDialog(this);
        }

        /// <summary>
        /// Shows the copy of the radio's memory as hex, 16 bytes a line after the address.
        /// </summary>
        private void ShowData()
        {
            StringBuilder sb = new StringBuilder();
            for (int addr = 0; addr < bufData.Length; addr += 16)
                sb.AppendLine(addr.ToString("X4") + ": " + BitConverter.ToString(bufData, addr, 16).Replace('-', ' '));
            txtData.Text = sb.ToString();
        }

        /// <summary>
        /// The link after the dialogs' handshake: each block of 16 bytes from AddrH:AddrL is read
        /// ('R' AddrH AddrL 0x10) or written ('W' AddrH AddrL 0x10 and the bytes) until the end of
        /// the memory, then 'E' ends the link.
        /// </summary>
        public void Comm_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // flg_CommCompleted stops the loop once 'E' is sent, so any later bytes are left
            // unread.
            while (!flg_CommCompleted && Comm.IsOpen && Comm.BytesToRead > 0)
            {
                if (flg_Connect)
                {//等待对讲机应答 0x06
                    // Bytes other than 0x06 are dropped while waiting.
                    if (Comm.ReadByte() == 0x06)
                    {
                        flg_Connect = false;
                        RecvCnt = 0;
                        SendBlock();
                    }
                    continue;
                }
                if (flg_CommState == 4)
                {//读频: 收齐 20 字节
                    // Read may return fewer bytes than asked; RecvCnt carries a partial reply into
                    // the next event.
                    RecvCnt += Comm.Read(bufRecv, RecvCnt, bufRecv.Length - RecvCnt);
                    if (RecvCnt < bufRecv.Length)
                        continue;
                    RecvCnt = 0;
                    // Bytes 0..3 of the reply echo the command; only the 16 data bytes are kept.
                    Array.Copy(bufRecv, 4, bufData, AddrH * 256 + AddrL, 16);
                }
                else if (Comm.ReadByte() != 0x06)
                    continue;//写频: 等待 0x06

                ProgressCount++;
                // A byte add wraps: AddrL 0xF0 + 16 gives 0x00 and AddrH carries, so 0x00F0 goes
                // to 0x0100.
                AddrL += 16;
                if (AddrL == 0)
                    AddrH++;
                // The link ends at AddrH 0x06, AddrL 0x70, which is 1648, the length of bufData.
                if (AddrH * 256 + AddrL < bufData.Length)
                {
                    SendBlock();
                    continue;
                }
                Comm.Write("E");
                flg_CommCompleted = true;
                // This handler runs off the UI thread, so the form updates are marshalled to it.
                BeginInvoke(new MethodInvoker(CommCompleted));
            }
        }

        private void SendBlock()
        {
            // A read command is 4 bytes; a write carries the 16 data bytes after those, 20 in all.
            byte[] cmd = new byte[flg_CommState == 4 ? 4 : 20];
            cmd[0] = (byte)(flg_CommState == 4 ? 'R' : 'W');
            cmd[1] = AddrH;
            cmd[2] = AddrL;
            cmd[3] = 16;
            if (flg_CommState == 5)
                Array.Copy(bufData, AddrH * 256 + AddrL, cmd, 4, 16);
            Comm.Write(cmd, 0, cmd.Length);
        }

        private void CommCompleted()
        {
            if (flg_CommState == 4)
            {
                // Tests wait for the bar at its Maximum as the sign that a read finished.
                frmRead.prgRead.Value = frmRead.prgRead.Maximum;
                ShowData();
            }
            else
            {
                frmWrite.prgWrite.Value = frmWrite.prgWrite.Maximum;
                // The read dialog stays open; the write dialog closes only when flg_CloseWrite is
                // set.
                if (flg_CloseWrite)
                    frmWrite.Close();
            }
        }
    }
}
