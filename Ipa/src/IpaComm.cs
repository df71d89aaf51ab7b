/*
 * Runs a local TCP link to one client program and exchanges CRLF-terminated text commands and
 * length-prefixed binary data with it. TcpServer polls a listener on a BackgroundWorker thread and
 * hands each received chunk to the main window's dispatcher. There IpaComm.ProcessMsg splits the
 * chunk into lines, parses each with ResolveLine, answers a few System requests itself and passes
 * every line on to CommAction. Outgoing text is built by MakeLine and sent over the single current
 * socket. The static constructor creates the server and reads the main window handle, so IpaComm
 * must first be touched after the application's main window exists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ipa {
    public static class IpaComm {
        private static TcpServer m_server;
        private static int m_hwndServer;
        private static int m_hwndClient;
        /// <summary>
        /// Attributes of the last line parsed by ResolveLine, as name to value; cleared on every
        /// call.
        /// </summary>
        private static Dictionary<string, string> m_attrs;

        /// <summary>
        /// Called on the UI thread for every parsed line, including lines ProcessMsg already
        /// answered; null means no callback.
        /// </summary>
        public static ExecuteCommAction CommAction;

        [DllImport("User32", EntryPoint = "ShowWindow")]
        private static extern int ShowWindow(int hwnd, int nCmdShow);

        static IpaComm() {
            m_server = new TcpServer();
            m_server.OnListen = new ServerListen(ProcessMsg);

            // Handle of the main window, sent to the client in reply to System,HWND.
            m_hwndServer = (int)new System.Windows.Interop.WindowInteropHelper(Application.Current.MainWindow).Handle;
            m_hwndClient = 0;
            m_attrs = new Dictionary<string, string>();
            IpaComm.CommAction = null;
        }

        public static void StartServer() {
            m_server.StartServer();
        }
        public static void StopServer() {
            m_server.StopServer();
        }
        /// <summary>
        /// e.g. ("System", "HWND", "1234") gives "TSystem,HWND=1234\r\n"; an empty attrName also
        /// drops the value, and an empty attrValue leaves just ",name".
        /// </summary>
        public static string MakeLine(string action, string attrName, string attrValue) {
            string line = "T" + action;
            if (attrName != "") {
                line = line + "," + attrName;
                if (attrValue != "") {
                    line = line + "=" + attrValue;
                }
            }
            line += "\r\n";
            return line;
        }
        public static string ResolveLine(string line, out string attrName, out string attrValue) {
            int i, j;
            string[] ss;
            string s, a, v;
            string action = "";

            // Reverses MakeLine: a leading 'T' is dropped and everything from the last '\r' on is
            // cut. Expects a non-empty line.
            if (line[0] == 'T') {
                line = line.Substring(1, line.Length - 1);
            }
            j = line.LastIndexOf('\r');
            if (j >= 0) {
                line = line.Substring(0, j);
            }
            attrName = attrValue = "";
            m_attrs.Clear();

            // Names and values must not contain ','. A value may contain '=', since only the first
            // one splits, and a part starting with '=' becomes a name with an empty value. Only
            // the first attribute comes back through the out parameters.
            ss = line.Split(',');
            if (ss.Length > 0) {
                action = ss[0];
                for (i = 1; i < ss.Length; i++) {
                    s = ss[i];
                    j = s.IndexOf('=');
                    if (j > 0) {
                        a = s.Substring(0, j);
                        v = s.Substring(j + 1, s.Length - j - 1);
                    }
                    else {
                        a = s;
                        v = "";
                    }
                    // A repeated attribute name in one line keeps the last value.
                    m_attrs[a] = v;
                    if (i == 1) {
                        attrName = a;
                        attrValue = v;
                    }
                }
            }
            return action;
        }
        public static void ProcessMsg(Socket socket, string msg) {
            string action, attrName, attrValue;

            // When a chunk holds more than one line, the first line with its CRLF is handled and
            // the rest is processed recursively; e.g. "TA\r\nTB\r\n" becomes "TA\r\n" then
            // "TB\r\n". A chunk whose only CRLF is at its end is handled as one line.
            int k = msg.IndexOf("\r\n");
            if (k >= 0 && k + 2 < msg.Length) {
                ProcessMsg(socket, msg.Substring(0, k + 2));
                ProcessMsg(socket, msg.Substring(k + 2));
                return;
            }
            action = ResolveLine(msg, out attrName, out attrValue);
            if (action == "System" && attrName == "HWND") {
                // The client's window handle is kept for ShowClient and the server's handle is
                // sent back; a non-numeric value makes int.Parse throw.
                m_hwndClient = int.Parse(attrValue);
                SendMsg("System", "HWND", m_hwndServer.ToString());
            }
            else if (action == "Init") {
            }
            else if (action == "System" && attrName == "IsReady") {
                SendMsg("Return", "Ready", "");
            }
            else if (action == "Quit") {
                // Only requests shutdown; CommAction is still invoked below for this line.
                Application.Current.Shutdown();
            }
            if (CommAction != null) {
                CommAction(action, attrName, attrValue);
            }
        }
        public static void SendMsg(string action, string attrName, string attrValue) {
            string line;
            line = MakeLine(action, attrName, attrValue);
            m_server.SendMsg(line);
        }
        public static void SendData(byte[] data, int length) {
            // Frame: one byte from the two-byte encoding of the char 'D' (the 'D' code on
            // little-endian systems), then the length as a 4-byte int, then that many bytes of
            // data.
            m_server.SendData(BitConverter.GetBytes('D'), 1);
            m_server.SendData(BitConverter.GetBytes(length), 4);
            m_server.SendData(data, length);
        }
        public static void SendData(byte[] data) {
            int length = data.Length;
            SendData(data, length);
        }
        public static void ShowClient() {
            // Win32 show commands 0 (hide) then 1 (show normal), applied to the handle received in
            // System,HWND; before that message the handle is 0.
            ShowWindow(m_hwndClient, 0);
            ShowWindow(m_hwndClient, 1);
        }
    }
    public class TcpServer {
        private TcpListener m_tcpl;
        private BackgroundWorker m_work;
        private Dispatcher m_dispatcher;
        private bool m_started, m_connected;
        private Socket m_sock;
        private byte[] m_buff;

        public ServerConnect OnConnect;
        public ServerListen OnListen;

        public TcpServer() {
            m_started = false;
            m_connected = false;
            // This buffer is used by receive. One read is capped at 2048 bytes.
            m_buff = new byte[2048];

            // Captured so callbacks from the worker thread run on the UI thread; the main window
            // must exist when the server is built.
            m_dispatcher = Application.Current.MainWindow.Dispatcher;
            Init();
        }
        public void Init() {
            IPAddress ipAddr = new IPAddress(new byte[] { 127, 0, 0, 1 });
            IPEndPoint ipPort = new IPEndPoint(ipAddr, 11111);
            
            m_tcpl = new TcpListener(ipPort);
            // The listener starts at construction, before StartServer; StartServer only starts the
            // polling loop.
            m_tcpl.Start();

            m_work = new BackgroundWorker();
            m_work.WorkerSupportsCancellation = true;
            m_work.DoWork += new DoWorkEventHandler(DoListen);
            m_work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkComplete);
        }
        public void StartServer() {
            m_work.RunWorkerAsync();
            m_started = true;
        }
        public void StopServer() {
            // Only requests cancellation; the loop notices it on its next pass, about 30 ms later,
            // and WorkComplete then closes the socket.
            m_work.CancelAsync();
            m_started = false;
        }
        public void CreateSocket() {
            m_sock = m_tcpl.AcceptSocket();
            if (OnConnect != null) {
                // BeginInvoke queues the callback without waiting, so OnConnect may run after
                // reading has begun.
                m_dispatcher.BeginInvoke(DispatcherPriority.Normal, OnConnect, m_sock);
            }
            m_connected = true;
        }
        public void ClearSocket() {
            if (m_sock != null) {
                // Shutdown comes before Disconnect; Disconnect(false) leaves the socket unusable
                // for a new connection.
                m_sock.Shutdown(SocketShutdown.Both);
                m_sock.Disconnect(false);
                m_sock = null;
            }
            m_connected = false;
        }
        private void DoListen(object sender, DoWorkEventArgs e) {
            int count;
            string objMsg = "";

            try {
                // Polls every 30 ms: accept a pending client, check for cancellation, then read
                // whatever bytes are available. The loop also ends when one read decodes to
                // exactly "quit", and a SocketException ends it after showing its message.
                do {
                    objMsg = "";
                    // new connection?
                    if (m_tcpl.Pending()) {
                        ClearSocket();
                        CreateSocket();
                    }
                    if (m_work.CancellationPending) {
                        e.Cancel = true;
                        break;
                    }
                    // read message?
                    if (m_connected) {
                        count = m_sock.Available;
                        if (count > 0) {
                            objMsg = ReadMessage(count);
                        }
                    }
                    Thread.Sleep(30);
                } while (objMsg != "quit");
            }
            catch (SocketException se) {
                MessageBox.Show(se.Message);
            }
        }
        private string ReadMessage(int count) {
            int readByte;
            string msg = "";

            // Available is used as the count, capped at the buffer size.
            // Messages split across reads are not joined.
            readByte = m_sock.Receive(m_buff, Math.Min(count, m_buff.Length), SocketFlags.None);
            if (readByte > 0) {
                // Decoded with the system default encoding, the same encoding SendMsg uses.
                msg = Encoding.Default.GetString(m_buff, 0, readByte);
                if (OnListen != null) {
                    m_dispatcher.BeginInvoke(DispatcherPriority.Normal, OnListen, m_sock, msg);
                }
            }
            return msg;
        }
        public void SendMsg(string msg) {
            byte[] data = System.Text.Encoding.Default.GetBytes(msg);
            m_sock.Send(data, 0, data.Length, System.Net.Sockets.SocketFlags.None);
        }
        public void SendData(byte[] data, int length) {
            m_sock.Send(data, 0, length, SocketFlags.None);
        }
        /// <summary>
        /// Runs when the loop ends; only a cancelled run closes the socket, so after "quit" or an
        /// exception the socket stays open.
        /// </summary>
        private void WorkComplete(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Cancelled) {
                ClearSocket();
            }
        }
    }
}
