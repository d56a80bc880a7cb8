/*
 * Talks to a networked serial device over TCP: it turns text or hex-digit strings into bytes,
 * sends them on a new socket for each call, and turns any reply back into text or a hex string.
 * The three send routines follow one pattern: connect, read and drop any pending bytes, send,
 * optionally read a reply, then close. They return the reply, "1" when data was sent without
 * waiting for a reply, or "0" on failure. The device functions fill the shared txData field with
 * hex command strings, send them through TelnetSendReceive on port 23, and store what they read or
 * set in Global. FormatDisplayString cuts a field out of a received string for display.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace ObtaVan
{
    class renvitec31Mod
    {
       
        /// <summary>
        /// Chooses how a message string is turned into bytes: Hex reads pairs of hex digits through
        /// HexToByte, Text takes the characters as ASCII through AE.
        /// </summary>
        public enum TransmissionType
        {
            Hex,
            Text
        }

        /// <summary>
        /// Port used by every device function below when it calls TelnetSendReceive.
        /// </summary>
        private const int telnet_port = 23;

        private string baud_rate = string.Empty;
        private string parity = string.Empty;
        private string stop_bits = string.Empty;
        private string data_bits = string.Empty;
        private string serial_port = string.Empty;
        private TransmissionType trans_type;
        /// <summary>
        /// Command list that each device function rebuilds just before calling TelnetSendReceive,
        /// so it only ever holds the most recent list.
        /// </summary>
        private string[] txData;

        #region Declare Class

        /// <summary>
        /// Shared ASCII encoder used for every text-to-byte and byte-to-text conversion in this
        /// class.
        /// </summary>
        private ASCIIEncoding AE = new ASCIIEncoding();

        #endregion

        /// <summary>
        /// Sends the message one byte per Send call rather than in one block. Returns the reply
        /// (text, or hex digits in Hex mode) when rx_flag is set and bytes arrive, "1" after the
        /// last byte when rx_flag is clear, and "0" on connect or socket failure.
        /// </summary>
        public string TcpSendReceive_RENVITEC31(string ip_address, int ip_Port, string message, TransmissionType Mode, bool rx_flag)
        {
            int receive_length = 0;
            int msg_cnt = 0;

            string str;
            string strReceived = "";
            // Replies longer than this buffer are cut to what one Receive call returns.
            int Rx_byteCount = 64;

            Byte[] received = new Byte[Rx_byteCount];

            Byte[] bytesToSend;

            if (Mode == TransmissionType.Text)
            {
                bytesToSend = AE.GetBytes(message);
            }
            else
            {
                bytesToSend = HexToByte(message);
            }
            

            // IPAddress.Parse throws on a malformed address before any socket is created, so
            // callers can check the address with IsValidIP first.
            IPEndPoint ipEnd = new IPEndPoint(IPAddress.Parse(ip_address), ip_Port);
            Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // The receive timeout is in milliseconds, so every Receive below waits at most 20 ms
            // before raising SocketException.
            sender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 20);

            try
            {
                sender.Connect(ipEnd);
            }
            catch (SocketException)
            {
                sender.Close();
                MessageBox.Show("Unable to connect to IP device.", "IP Device Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                str = "0";
                return str;
            }

            // The foreach below returns on the last byte in every branch, so for a non-empty
            // message this loop body runs once.
            while (true)
            {

                try
                {
                     // Reads and drops anything the device already sent, such as a greeting. When
                     // nothing arrives, the 20 ms timeout raises SocketException, which is caught
                     // below, and sending goes ahead.
                     receive_length = sender.Receive(received);
                }
                catch (SocketException)
                {
                     receive_length = 0;
                     strReceived = "";
                }

                foreach (Byte data in bytesToSend)
                {
                    try
                    {
                        if (Mode == TransmissionType.Text)
                        {
                            // Formats the byte as two hex digits, turns them into a one-character
                            // string, then encodes that back to ASCII. For a byte of 0x41 this
                            // sends 0x41 again.
                            sender.Send(AE.GetBytes(HexToChar(String.Format("{0:X2}", data))));
                        }
                        else
                        {
                            // Round-trips the byte through two hex digits, giving a one-byte array
                            // with the same value.
                            sender.Send(HexToByte(String.Format("{0:X2}", data)));
                        }

                        msg_cnt += 1;
                        // The pause comes only after the first byte; the remaining bytes go out
                        // back to back.
                        if (msg_cnt == 1)
                            System.Threading.Thread.Sleep(20);

                        if (rx_flag == true && msg_cnt == bytesToSend.Length)
                        {
                            // Waits 80 ms after the last byte so the reply can arrive before the
                            // 20 ms receive timeout starts.
                            Thread.Sleep(80);
                            receive_length = sender.Receive(received);

                            if (Mode == TransmissionType.Text)
                            {
                                // Decodes only the receive_length bytes actually filled, not the
                                // whole buffer.
                                strReceived = AE.GetString(received, 0, receive_length);
                            }
                            else
                            {
                                // Builds upper-case hex pairs with no separators; for reply bytes
                                // 0x02 and 0x4F this gives "024F".
                                for (int i = 0; i < receive_length; i++)
                                    strReceived += String.Format("{0:X2}", received[i]);
                            }

                            // Receive returns 0 only when the peer has closed the connection. A
                            // timeout raises SocketException instead, which the catch below turns
                            // into "0".
                            if (receive_length > 0)
                            {
                                sender.Shutdown(SocketShutdown.Both);
                                sender.Close();

                                str = strReceived;
                                return str;
                            }
                            else    //response time out
                            {
                                sender.Shutdown(SocketShutdown.Both);
                                sender.Close();
                                str = "0";
                                return str;
                            }
                        }

                        // Without a reply wanted, the connection is closed as soon as the last
                        // byte is sent.
                        if (rx_flag == false && msg_cnt == bytesToSend.Length)
                        {
                            sender.Shutdown(SocketShutdown.Both);
                            sender.Close();
                            str = "1";
                            return str;
                        }
                    }
                    catch (SocketException)
                    {
                        // Any send or receive error, including a reply timeout, closes the socket
                        // and reports failure as "0".
                        sender.Shutdown(SocketShutdown.Both);
                        sender.Close();
                        str = "0";
                        return str;
                    }
                }

                
            }

            
        }

        /// <summary>
        /// Sends the whole message in one Send call and, when rx_flag is set, allows up to two
        /// tries for a reply. It returns the reply, "1" when no reply is wanted, or "0" on failure.
        /// Its buffer is larger (128 bytes) and its wait longer (300 ms) than those of
        /// TcpSendReceive_RENVITEC31.
        /// </summary>
        public string TcpSendReceive(string ip_address, int ip_Port, string message, TransmissionType Mode,bool rx_flag)
        {
            int receive_length = 0;
            // Counts tries that read zero bytes. The first such try leads to a second one, and the
            // second ends the call with "0".
            int fail_cnt = 0;

            string str;
            string strReceived = "";
            int Rx_byteCount = 128;

            Byte[] received = new Byte[Rx_byteCount];

            IPEndPoint ipEnd = new IPEndPoint(IPAddress.Parse(ip_address), ip_Port);
            Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            sender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 20);

            try
            {
                sender.Connect(ipEnd);
            }
            catch (SocketException)
            {
                sender.Close();
                MessageBox.Show("Unable to connect to IP device.", "IP Device Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                str = "0";      //connection fail
                return str;
            }

            while (true)
            {

                try
                {
                    // Drops bytes still pending before each try. On a second try this also clears
                    // out anything that arrived late for the first.
                    receive_length = sender.Receive(received);
                }
                catch (SocketException)
                {
                    receive_length = 0;
                    strReceived = "";
                }

                try
                {
                    if (Mode == TransmissionType.Text)
                    {
                        sender.Send(AE.GetBytes(message));
                    }
                    else
                    {
                        sender.Send(HexToByte(message));
                    }

                    if (rx_flag == true)
                    {

                        // Waits 300 ms after sending so the device's answer is buffered before the
                        // 20 ms receive timeout applies.
                        Thread.Sleep(300);
                        // If nothing is buffered by now, the timeout raises SocketException and
                        // the catch below returns "0" without a second try.
                        receive_length = sender.Receive(received);

                        if (Mode == TransmissionType.Text)
                        {
                            strReceived = AE.GetString(received, 0, receive_length);
                        }
                        else
                        {
                            for (int i = 0; i < receive_length; i++)
                                strReceived += String.Format("{0:X2}", received[i]);
                        }

                        if (receive_length > 0)
                        {
                            sender.Shutdown(SocketShutdown.Both);
                            sender.Close();

                            str = strReceived;
                            return str;
                        }
                        else
                        {
                            // Reached only when Receive returns zero bytes. The loop then drains
                            // the socket, resends the message and waits again; a second empty
                            // result returns "0".
                            fail_cnt += 1;
                            if (fail_cnt > 1)
                            {
                                sender.Shutdown(SocketShutdown.Both);
                                sender.Close();
                                str = "0";
                                return str;
                            }
                        }
                    }
                    else
                    {
                        sender.Shutdown(SocketShutdown.Both);
                        sender.Close();
                        str = "1";
                        return str;
                    }            

                }
                catch (SocketException)
                {
                    sender.Shutdown(SocketShutdown.Both);
                    sender.Close();
                    str = "0";
                    return str;
                }

            }

        }

        /// <summary>
        /// Sends each string in message in order. After each one that is not a terminator, it
        /// sleeps 50 ms and reads the device's reply. When a terminator string is sent, it closes
        /// the socket and returns the last reply (rx_flag set) or "1". Any socket error, including
        /// a reply missing after the 20 ms timeout, returns "0".
        /// </summary>
        public string TelnetSendReceive(string ip_address, int telnet_Port, string[]message, TransmissionType Mode, bool rx_flag)
        {
            int receive_length = 0;
            string str;
            string strReceived = "";
            int Rx_byteCount = 64;

            // Terminators in raw character form, for lists sent in Text mode; the hex-digit forms
            // are matched literally in the check below.
            string end_rs232a = HexToChar("024F0D");
            string end_rs232b = HexToChar("02450D");

            
            Byte[] received = new Byte[Rx_byteCount];

            IPEndPoint ipEnd = new IPEndPoint(IPAddress.Parse(ip_address), telnet_Port);
            Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            sender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 20);
            
            try
            {
                sender.Connect(ipEnd);
            }
            catch (SocketException)
            {
                sender.Close();
                MessageBox.Show("Unable to connect to IP device.", "IP Device Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                str = "0";
                return str;
            }

            
            while (true)
            {
                // No up-front drain here, unlike the TCP routines: each string is sent first and
                // read afterwards.
                foreach (string data in message)
                {
                    try
                    {
                        if (Mode == TransmissionType.Text)
                        {
                            sender.Send(AE.GetBytes(data));
                        }
                        else
                        {
                            sender.Send(HexToByte(data));
                        }

                        // The terminator itself is sent before the socket closes, so it always
                        // reaches the device, and no reply to it is read.
                        if (data == end_rs232a || data == end_rs232b ||
                            data == "024F0D" || data == "02450D")
                        {
                            sender.Shutdown(SocketShutdown.Both);
                            sender.Close();

                            if (rx_flag == true)
                            {
                                // strReceived holds only the reply to the string sent just before
                                // the terminator, because each read overwrites it. For the list
                                // {L, GBR, O} built in GetDeviceBaud, this is the answer to the
                                // middle command.
                                str = strReceived;
                                return str;
                            }
                            else
                            {
                                str = "1";
                                return str;
                            }
                        }

                        Thread.Sleep(50);
                        // Every non-terminator string must get a reply within the timeout, or the
                        // SocketException ends the whole call with "0".
                        receive_length = sender.Receive(received);


                        if (Mode == TransmissionType.Text)
                        {
                            strReceived = AE.GetString(received, 0, receive_length);
                        }
                        else
                        {
                            // Cleared so the hex string describes only this reply and not earlier
                            // ones.
                            strReceived = "";
                            for (int i = 0; i < receive_length; i++)
                                strReceived += String.Format("{0:X2}", received[i]);
                        }
                    }
                    catch (SocketException)
                    {
                        sender.Shutdown(SocketShutdown.Both);
                        sender.Close();
                        str = "0";
                        return str;
                    }
                }

                
            }

        }

        #region UI Support

        /// <summary>
        /// Maps a baud rate text to the two hex digits used in the set-baud command. Rates not
        /// listed give "", so the command is sent without a value.
        /// </summary>
        public string GetBaudNum(string Baud)
        {
            string str = "";

            switch (Baud)
            {
                case "1200":
                    str = "30"; break;
                case "2400":
                    str = "31"; break;
                case "4800":
                    str = "32"; break;
                case "9600":
                    str = "33"; break;
                case "19200":
                    str = "34"; break;
                case "38400":
                    str = "35"; break;
                case "57600":
                    str = "36"; break;
                case "115200":
                    str = "37"; break;
            }

            return str;
        }

        /// <summary>
        /// Maps a parity name to its two-digit code for the set-parity command; names not listed
        /// give "".
        /// </summary>
        public string GetParity(string Parity)
        {
            string str = "";

            switch (Parity)
            {
                case ("None"):
                    str = "30"; break;
                case ("Even"):
                    str = "31"; break;
                case ("Odd"):
                    str = "32"; break;
            }

            return str;
        }

        #endregion

        #region Data Conversion

            /// <summary>
            /// Encodes the text as ASCII and returns its bytes as hex digits with no spaces; for
            /// "1.2" that is "312E32". Errors show a message box and return "".
            /// </summary>
            public string CharToHex(string CharString)
            {
                string str = "";

                try
                {
                    Byte[] byte_temp = AE.GetBytes(CharString);
                    str = ByteToHex(byte_temp);
                    str = str.Replace(" ", "");

                    return str;
                }
                catch (Exception)
                {
                    MessageBox.Show("Error converting data.", "Conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return str;
                }
                
            }

            /// <summary>
            /// Spaces are removed, and each pair of hex digits becomes one character, so "41 42"
            /// gives "AB". With an odd digit count the last digit is ignored. A pair that is not
            /// valid hex shows a message box and returns the characters converted so far.
            /// </summary>
            public string HexToChar(string HexString)
            {
                string str = "";

                try
                {
                    HexString = HexString.Replace(" ", "");

                    int Num_Hex = HexString.Length;
                    // Num_Hex is captured before the loop because HexString is cut by two
                    // characters on each pass.
                    for (int i = 0; i < Num_Hex / 2; i++)
                    {
                        str += Convert.ToChar(Convert.ToUInt32(HexString.Substring(0, 2), 16)).ToString();
                        HexString = HexString.Substring(2);
                    }

                    return str;

                }
                catch (Exception)
                {
                    MessageBox.Show("Error converting data.", "Conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return str;
                }

            }

            /// <summary>
            /// Gives two upper-case hex digits per byte, each followed by a space, trailing space
            /// included: {0x0A, 0xFF} gives "0A FF ". CharToHex strips those spaces.
            /// </summary>
            public string ByteToHex(Byte[] comByte)
            {
                try
                {
                    //create a new StringBuilder object
                    StringBuilder builder = new StringBuilder(comByte.Length * 3);
                    //loop through each byte in the array
                    foreach (byte data in comByte)
                        //convert the byte to a string and add to the stringbuilder
                        builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));

                    //return the converted value
                    return builder.ToString().ToUpper();

                }
                catch (Exception)
                {
                    MessageBox.Show("Error converting data.", "Conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "00";
                }
            }

            /// <summary>
            /// Ignores spaces and reads two hex digits per byte, so "0A FF" gives {10, 255}. An odd
            /// digit count such as "ABC" fails on the last Substring, and a non-hex pair also
            /// fails. Either failure shows a message box and returns an empty array, which callers
            /// then send as nothing.
            /// </summary>
            public Byte[] HexToByte(string msg)
            {

                try
                {
                    //remove any spaces from the string
                    msg = msg.Replace(" ", "");
                    //create a byte array the length of the
                    //divided by 2 (Hex is 2 characters in length)
                    byte[] comBuffer = new byte[msg.Length / 2];
                    //loop through the length of the provided string
                    for (int i = 0; i < msg.Length; i += 2)
                        //convert each set of 2 characters to a byte
                        //and add to the array
                        comBuffer[i / 2] = Convert.ToByte(msg.Substring(i, 2), 16);
                    //return the array
                    return comBuffer;

                }
                catch (Exception)
                {
                    MessageBox.Show("Error converting data.", "Conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return new byte[0];
                }


            }

        #endregion

        #region Property

            /// <summary>
            /// Plain stored settings. The device functions below read and write Global.BaudRate and
            /// Global.Parity, not these properties.
            /// </summary>
            public string BaudRate
            {
                get
                {
                    return baud_rate;
                }

                set
                {
                    baud_rate = value;
                }
            }
    
            public string Parity
            {
                get
                {
                    return parity;
                }

                set
                {
                    parity = value;
                }
            }

            public string StopBits
            {
                get
                {
                    return stop_bits;
                }

                set
                {
                    stop_bits = value;
                }
            }

            public string DataBits
            {
                get
                {
                    return data_bits;
                }

                set
                {
                    data_bits = value;
                }
            }

            public string PortSerial
            {
                get
                {
                    return serial_port;
                }

                set
                {
                    serial_port = value;
                }
            }

            public TransmissionType CurrentTransmissionType
            {
                get
                {
                    return trans_type;
                }

                set
                {
                    trans_type = value;
                }
            }

        #endregion

        #region RENVITEC-31 Functions

        /// <summary>
        /// Reads the device's current baud rate and parity into Global, then sends one command list
        /// holding only the settings that differ from the requested ones, closed by the "02450D"
        /// terminator. Global is updated only when the send returns "1". If nothing differs, no
        /// list is sent and the method returns true.
        /// </summary>
        public bool DeviceSerialSetting(string currentIP,string currentBaud,string currentParity)
        {
            string str = "1";   //result

            // GetDeviceBaud and GetDeviceParity each open their own connection, so each query is a
            // separate round trip before any change is sent.
            Global.BaudRate = GetDeviceBaud(currentIP);
            if (Global.BaudRate == "0")
                return false;

            Global.Parity = GetDeviceParity(currentIP);
            if (Global.Parity == "0")
                return false;

            // Comparisons are plain string matches, so the callers' values must use the same
            // spellings the device readers return, such as "9600" and "Even".
            if (currentBaud != Global.BaudRate || currentParity != Global.Parity)
            {
                if (currentBaud != Global.BaudRate)
                {
                    if (currentParity != Global.Parity)
                    {
                        // The list starts with "024C0D", as every command list in this region
                        // does, and the set commands follow it.
                        txData = new string[4];
                        txData[0] = "024C0D";
                        txData[1] = "02534252" + GetBaudNum(currentBaud) + "0D";
                        txData[2] = "02535052" + GetParity(currentParity) + "0D";
                        txData[3] = "02450D";

                        str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);
                        if (str == "1")
                        {
                            Global.BaudRate = currentBaud;
                            Global.Parity = currentParity;
                        }
                    }
                    else
                    {
                        txData = new string[3];
                        txData[0] = "024C0D";
                        txData[1] = "02534252" + GetBaudNum(currentBaud) + "0D";
                        txData[2] = "02450D";

                        str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);
                        if (str == "1")
                            Global.BaudRate = currentBaud;
                    }

                }
                else
                {
                    if (currentParity != Global.Parity)
                    {
                        txData = new string[3];
                        txData[0] = "024C0D";
                        txData[1] = "02535052" + GetParity(currentParity) + "0D";
                        txData[2] = "02450D";

                        str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);
                        if (str == "1")
                            Global.Parity = currentParity;
                    }
                }
               
            }

            if (str == "1")
                return true;
            else
                return false;

        }

        /// <summary>
        /// Sends the baud query list with a reply requested and turns the third byte of the reply
        /// into a rate text. Returns "0" when the exchange fails.
        /// </summary>
        public string GetDeviceBaud(string currentIP)
        {
            string str = "1";   //result

            txData = new string[3];
            txData[0] = "024C0D";
            txData[1] = "024742520D";
            txData[2] = "024F0D";

            str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, true);
            if (str!= "0")
            {
                // The hex reply from TelnetSendReceive is turned back into bytes so one byte can
                // be picked by position.
                Byte[] byte_temp = HexToByte(str);

                // The byte values 48 to 55 equal the hex pairs 30 to 37 that GetBaudNum writes, so
                // reading and writing use the same code table.
                switch (byte_temp[2])
                {
                    case (48):
                        str = "1200";
                        break;
                    case (49):
                        str = "2400";
                        break;
                    case (50):
                        str = "4800";
                        break;
                    case (51):
                        str = "9600";
                        break;
                    case (52):
                        str = "19200";
                        break;
                    case (53):
                        str = "38400";
                        break;
                    case (54):
                        str = "57600";
                        break;
                    case (55):
                        str = "115200";
                        break;
                }

                return str;
            }
            else
                return "0";

        }

        /// <summary>
        /// Same exchange as GetDeviceBaud, using the parity query. Third-byte values 48, 49 and 50
        /// match the codes 30, 31 and 32 that GetParity writes.
        /// </summary>
        public string GetDeviceParity(string currentIP)
        {
            string str = "1";   //result

                txData = new string[3];
                txData[0] = "024C0D";
                txData[1] = "024750520D";
                txData[2] = "024F0D";

                str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, true);
                if (str != "0")
                {
                    Byte[] byte_temp = HexToByte(str);

                    switch (byte_temp[2])
                    {
                        case (48):
                            str = "None";
                            break;
                        case (49):
                            str = "Even";
                            break;
                        case (50):
                            str = "Odd";
                            break;
                    }

                    return str;
                }
                else
                    return "0";

        }

        /// <summary>
        /// Sends a three-command list ending in the "024F0D" terminator, without reading replies.
        /// Returns true only when TelnetSendReceive reports "1".
        /// </summary>
        public bool Switch_RS232A_IP(string currentIP)
        {
            string str = "";

            txData = new string[5];
            txData[0] = "024C0D";
            txData[1] = "02505330300D";
            txData[2] = "02505331300D";
            txData[3] = "02505331310D";
            txData[4] = "024F0D";

            str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);

            if (str == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same as Switch_RS232A_IP, except that its first command is "02505330310D" where that
        /// method sends "02505330300D".
        /// </summary>
        public bool Switch_RS232B_IP(string currentIP)
        {
            string str = "";

            txData = new string[5];
            txData[0] = "024C0D";
            txData[1] = "02505330310D";
            txData[2] = "02505331300D";
            txData[3] = "02505331310D";
            txData[4] = "024F0D";

            str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);

            if (str == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sends only the "02505331300D" command between the same opening and terminating strings
        /// as the two methods above.
        /// </summary>
        public bool Switch_RS232A_RS232B(string currentIP)
        {
            string str = "";

            txData = new string[3];
            txData[0] = "024C0D";
            txData[1] = "02505331300D";
            txData[2] = "024F0D";

            str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);

            if (str == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sends the new address as its ASCII characters in hex (via CharToHex) inside the set
        /// command, closed by "02450D". Returns true when the send reports "1".
        /// </summary>
        public bool UpdateRENVITEC31IP(string currentIP, string newIPAddress)
        {
            string str = "";

            txData = new string[3];
            txData[0] = "024C0D";
            txData[1] = "02534950" + CharToHex(newIPAddress) + "0D";
            txData[2] = "02450D";

            str = TelnetSendReceive(currentIP, telnet_port, txData, TransmissionType.Hex, false);

            if (str == "1")
                return true;
            else
                return false;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Only a null or empty address shows a message box. Any other text is checked silently
        /// with IPAddress.TryParse.
        /// </summary>
        public bool IsValidIP(string address)
        {
            IPAddress ipAddress;
            Boolean validIpAddress = false;

            if (string.IsNullOrEmpty(address))
            {
                validIpAddress = false;
                MessageBox.Show("Invalid IP address!", "IP Address Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                validIpAddress = IPAddress.TryParse(address, out ipAddress);
            }

            return validIpAddress;
        }

        #endregion

        #region Display String

        /// <summary>
        /// Cuts a field out of a received string for display. szMode chooses how szHeader and
        /// szTerminal are read: byte index in "Hex", marker text in "Text", 1-based character
        /// positions in "Character". Any exception, such as a non-numeric position or an
        /// out-of-range Substring, returns szInput unchanged and skips the zero stripping.
        /// </summary>
        public string FormatDisplayString(string szInput, string szMode, string szHeader, string szTerminal, string szDataByte1)
        {
            int nPos_header;
            int nPos_terminal;

            string str = "";

            try
            {
                if (szMode == "Hex")
                {
                    if (szHeader != "")
                    {
                        Byte[] byte_temp = HexToByte(szInput);
                        nPos_header = Convert.ToInt16(szHeader);
                        // Needs two bytes starting at the index: for input "01 02 03" the index
                        // must be 0 or 1.
                        if (nPos_header < (byte_temp.Length - 1))
                        {
                            // Sets the byte order of the two-byte value. With input "01 02 03" and
                            // header "1", "MSB" gives "0203", which is 515 in decimal; any other
                            // value gives "0302", which is 770.
                            if (szDataByte1 == "MSB")
                                str = (byte_temp[nPos_header].ToString("X2") + byte_temp[nPos_header + 1].ToString("X2"));
                            else
                                str = (byte_temp[nPos_header + 1].ToString("X2") + byte_temp[nPos_header].ToString("X2"));

                            str = Convert.ToUInt32(str, 16).ToString();
                        }
                        else
                        {
                            str = szInput;
                        }
                    }
                    else
                    {
                        str = szInput;
                    }

                }
                else if (szMode == "Text")
                {
                    if (szHeader != "")
                    {
                        // The header is matched as text. The field starts one character after
                        // where the header begins, so a header longer than one character keeps its
                        // remaining characters in the field.
                        nPos_header = szInput.IndexOf(szHeader);
                        if (nPos_header >= 0)
                        {
                            if (szTerminal != "")
                            {
                                // Uses the last terminator in the input. For "<12>" with header
                                // "<" and terminator ">", the positions are 0 and 3, giving "12".
                                nPos_terminal = szInput.LastIndexOf(szTerminal);
                                if (nPos_terminal > 0 && nPos_terminal >= nPos_header)
                                    str = szInput.Substring(nPos_header + 1, nPos_terminal - nPos_header - 1);
                                else
                                    str = szInput;
                            }
                            else
                            {
                                str = szInput.Substring(nPos_header + 1, szInput.Length - nPos_header - 1);
                            }
                        }
                        else
                        {
                            str = szInput;
                        }
                        
                    }
                    else
                    {
                        if (szTerminal != "")
                        {
                            // Without a header, the field runs from the start of the input up to
                            // the first terminator.
                            nPos_terminal = szInput.IndexOf(szTerminal);
                            if (nPos_terminal >= 0)
                                str = szInput.Substring(0, nPos_terminal);
                            else
                                str = szInput.Substring(0, szInput.Length - nPos_terminal);
                        }
                        else
                        {
                            str = szInput;
                        }
                    }
                }
                else if (szMode == "Character")
                {
                    if (szHeader != "")
                    {
                        // In this mode both positions are 1-based and inclusive: "ABCDEF" with
                        // header "2" and terminator "4" gives "BCD".
                        nPos_header = Convert.ToInt16(szHeader);
                        if (nPos_header > 0)
                        {
                            if (szTerminal != "")
                            {
                                nPos_terminal = Convert.ToInt16(szTerminal);
                                if (nPos_terminal > 0 && nPos_terminal >= nPos_header)
                                    str = szInput.Substring(nPos_header - 1, nPos_terminal - nPos_header + 1);
                                else
                                    str = szInput;
                            }
                            else
                            {
                                str = szInput.Substring(nPos_header - 1, szInput.Length - nPos_header + 1);
                            }
                        }
                        else
                        {
                            str = szInput;
                        }
                    }
                    else
                    {
                        if (szTerminal != "")
                        {
                            // A terminator alone sets the number of characters kept from the
                            // start: "3" on "ABCDEF" gives "ABC".
                            nPos_terminal = Convert.ToInt16(szTerminal);
                            if (nPos_terminal > 0)
                                str = szInput.Substring(0, nPos_terminal);
                            else
                                str = szInput.Substring(0, szInput.Length - nPos_terminal);
                        }
                        else
                        {
                            str = szInput;
                        }
                    }

                }

                // Spaces are removed from every result, including one passed through unchanged.
                str = str.Replace(" ", "");

                // Strips at most five leading '0' characters: "000123" becomes "123", "0000000"
                // becomes "00", and "0" becomes "".
                for (int i = 0; i < 5; i++)
                {
                    nPos_header = str.IndexOf("0");
                    if (nPos_header == 0)
                        str = str.Substring(1, str.Length - 1);
                    else
                        break;

                }

                return str;
            }
            catch(Exception)
            {
                return szInput;
            }
        }


        #endregion
    }
}
