using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace IDO211846
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Main window. It owns the serial link and its state, which ReadForm and WriteForm set up
        /// and tear down, and the program's copy of the radio's memory.
        /// </summary>
        public byte flg_Language = 2;//0 简体中文, 1 繁体中文, 2 ENGLISH
        public string[] CommucationError = new string[] {
            "串口打开失败！", "串口打開失敗！", "The serial port cannot be opened!",
            "对讲机没有响应！", "對講機沒有響應！", "The radio does not answer!" };
        public byte[] bufCmdConnect = Encoding.ASCII.GetBytes("CONNECT");
        public byte flg_CommState, AddrH, AddrL, ProgressCount;
        public int CommTimerCount, RecvCnt;
        public bool flg_Connect, flg_CommCompleted;
        public bool flg_CloseWrite = true;//与 chboxWrite 的初始勾选一致
        public byte[] bufData = new byte[0x0670];//对讲机存储器在程序中的副本
        public ReadForm frmRead;
        public WriteForm frmWrite;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            cboPort.Items.AddRange(SerialPort.GetPortNames());
            if (cboPort.Items.Count > 0)
                cboPort.SelectedIndex = 0;
            cboLanguage.SelectedIndex = flg_Language;
            ShowData();
        }

        private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            flg_Language = (byte)cboLanguage.SelectedIndex;
            switch ((int)flg_Language)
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

        public void Comm_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }
    }
}
