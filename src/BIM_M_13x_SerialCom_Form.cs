/*
 * Runs a test window that connects to a serial port, sends requests for communication objects or
 * group addresses, and logs every reply and indication as one text line in LSB_Data. Load creates
 * the two communication objects, m_bsc and m_bsg, and attaches the form's handlers to their
 * events, so Load must run before any button or event handler is used. Each event handler builds
 * its line and passes it through Invoke to m_updata, so LSB_Data and the telegram count change on
 * the thread that owns the form, whatever thread raised the event. The Connect button's caption
 * acts as the connection state. Only the object that belongs to the selected tab is connected, and
 * m_activetab records which one so that Disconnect and the tab lock can find it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;


namespace BIM_M_13x_SerialCom
{
    public partial class BIM_M_13x_SerialCom_Form : Form
    {
        #region Member declaration

        /// <summary>
        /// ComObj communication object
        /// </summary>
        BIM_M_13x_Serial_ComObj     m_bsc;
        /// <summary>
        /// Group address communication object
        /// </summary>
        BIM_M_13x_Serial_GrpAddr    m_bsg;
        /// <summary>
        /// Delegate object for update control contents
        /// </summary>
        UpdateDataList              m_updata;
        /// <summary>
        /// Tab sheet number
        /// </summary>
        private int                 m_activetab;

        /// <summary>
        /// Delegate type for updating the history list
        /// </summary>
        /// <param name="s">String to add</param>
        private delegate void UpdateDataList(string s);

        #endregion

        #region Construction

        public BIM_M_13x_SerialCom_Form()
        {
            // Builds all controls and wires the Designer's event handlers, so the controls exist
            // before m_updata and Load need them.
            InitializeComponent();
            // Binding the delegate here means it is set before Load creates the communication
            // objects, and so before any of their events can reach Invoke.
            m_updata = UpdateComObjDataListFunc;
        }

        #endregion

        #region Delegate functions

        /// <summary>
        /// Delegate function that updates the displays in the history
        /// </summary>
        /// <param name="s">Add a string</param>
        private void UpdateComObjDataListFunc(string s)
        {
            // Appends one history line per event; nothing limits how many lines the list can hold.
            LSB_Data.Items.Add(s);
            // The count is recomputed from Items.Count, not kept in a separate counter, so it
            // always matches the list, including after the Clear button empties it.
            LBL_TelCount.Text = "Telegram count: " + LSB_Data.Items.Count.ToString();
        }

        #endregion

        #region Control event handler

        /// <summary>
        /// Runs once when the form is shown: sets the title, picks the default port and creates
        /// both communication objects with their event subscriptions.
        /// </summary>
        private void BIM_M_13x_SerialCom_Form_Load(object sender, EventArgs e)
        {
            // Set version number
            this.Text = "BIM M 13x SerialCom (v" + Application.ProductVersion + ")";

            // Select default serial port number
            CBX_SerialPort.SelectedIndex = 1;

            // Index 0 is the "Communication objects" tab, which the TabControl selects by default.
            m_activetab = 0;

            // Create ComObj communication object
            m_bsc = new BIM_M_13x_Serial_ComObj();
            // Communication errors reported by m_bsc open a message box through
            // m_bsc_ErrorHandler.
            m_bsc.ErrorHandler += new BIM_M_13x_SerialCom_LowLevel.OnReceiveError(m_bsc_ErrorHandler);
            // The six m_bsc events each get a handler that formats the payload and appends it to
            // the history list.
            m_bsc.OnComObjIndication += new BIM_M_13x_Serial_ComObj.OnComObjIndicationEventHandler(m_bsc_OnComObjIndication);
            m_bsc.OnComObjWriteConfirm += new BIM_M_13x_Serial_ComObj.OnComObjWriteConfirmEventHanler(m_bsc_OnComObjWriteConfirm);
            m_bsc.OnComObjReadConfirm += new BIM_M_13x_Serial_ComObj.OnComObjReadConfirmEventHanler(m_bsc_OnComObjReadConfirm);
            m_bsc.OnComObjValueReadResponse += new BIM_M_13x_Serial_ComObj.OnComObjValueReadResponseEventHandler(m_bsc_OnComObjValueReadResponse);
            m_bsc.OnComObjSetRamFlagsResponse += new BIM_M_13x_Serial_ComObj.OnComObjSetRamFlagsResponseEventHandler(m_bsc_OnComObjSetRamFlagsResponse);
            m_bsc.OnComObjGetTypeResponse += new BIM_M_13x_Serial_ComObj.OnComObjGetTypeResponseEventHandler(m_bsc_OnComObjGetTypeResponse);

            // Create group address communication object
            m_bsg = new BIM_M_13x_Serial_GrpAddr();
            // The six m_bsg events are wired the same way: confirm and indication for write, read
            // and response.
            m_bsg.OnGrpAddrWriteConfirm += new BIM_M_13x_Serial_GrpAddr.OnGrpAddrWriteConfirmEventHandler(m_bsg_OnGrpAddrWriteConfirm);
            m_bsg.OnGrpAddrWriteIndication += new BIM_M_13x_Serial_GrpAddr.OnGrpAddrWriteIndicationEventHandler(m_bsg_OnGrpAddrWriteIndication);
            m_bsg.OnGrpAddrReadConfirm += new BIM_M_13x_Serial_GrpAddr.OnGrpAddrReadConfirmEventHandler(m_bsg_OnGrpAddrReadConfirm);
            m_bsg.OnGrpAddrReadIndication += new BIM_M_13x_Serial_GrpAddr.OnGrpAddrReadIndicationEventHandler(m_bsg_OnGrpAddrReadIndication);
            m_bsg.OnGrpAddrResponseConfirm += new BIM_M_13x_Serial_GrpAddr.OnGrpAddrResponseConfirmEventHandler(m_bsg_OnGrpAddrResponseConfirm);
            m_bsg.OnGrpAddrResponseIndication += new BIM_M_13x_Serial_GrpAddr.OnGrpAddrResponseIndicationEventHandler(m_bsg_OnGrpAddrResponseIndication);
        }

        #endregion

        #region Communication object event handler (ComObj)

        /// <summary>
        /// Handler for communication errors
        /// </summary>
        private void m_bsc_ErrorHandler()
        {
            // Shows a modal error box for a communication error; the call is made directly and
            // does not go through Invoke.
            MessageBox.Show("Communication error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handler for 'ComObj indication' events
        /// </summary>
        /// <param name="ObjNum">ComObj Number</param>
        /// <param name="data">Array of data</param>
        private void m_bsc_OnComObjIndication(int ObjNum, byte[] data)
        {
            // Invoke takes its delegate arguments as an object array, so the one string for
            // UpdateDataList(string) is wrapped in a one-element array.
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();

            // Each byte becomes "0x", two uppercase hex digits and a space; for example, bytes 10
            // and 255 give "0x0A 0xFF " before the trailing space is removed.
            foreach (byte b in data)
            {
                str.Append("0x");
                str.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                str.Append(' ');
            }
            // Remove last space
            str.Remove(str.Length - 1, 1);

            // Example result: "ComObj Indication (No. 3): 0x0A 0xFF".
            newData[0] = "ComObj Indication (No. " + ObjNum.ToString() + "): " + str.ToString();

            // Invoke waits until the UI thread has run UpdateComObjDataListFunc, so the line is in
            // the list before this handler returns.
            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'ComObj write confirm' events
        /// </summary>
        /// <param name="ObjNum">ComObj Number</param>
        /// <param name="confirm">Status</param>
        private void m_bsc_OnComObjWriteConfirm(int ObjNum, bool confirm)
        {
            object[] newData = new Object[1];
            // The confirm flag appears as "True" or "False" through bool.ToString.
            newData[0] = "ComObj write confirm (No. " + ObjNum.ToString() + "): " + confirm.ToString();

            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'ComObj read confirm' events
        /// </summary>
        /// <param name="ObjNum">ComObj Number</param>
        /// <param name="confirm">Status</param>
        private void m_bsc_OnComObjReadConfirm(int ObjNum, bool confirm)
        {
            object[] newData = new Object[1];
            // Same shape as the write confirm line; only the object number and the status are
            // logged.
            newData[0] = "ComObj read confirm (No. " + ObjNum.ToString() + "): " + confirm.ToString();

            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'ComObj value read response' events
        /// </summary>
        /// <param name="ObjNum">ComObj Number</param>
        /// <param name="data">Array of data</param>
        private void m_bsc_OnComObjValueReadResponse(int ObjNum, byte[] data)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();

            // Bytes are formatted the same way as in the indication handler: "0x" and two
            // uppercase hex digits per byte, separated by spaces.
            foreach (byte b in data)
            {
                str.Append("0x");
                str.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                str.Append(' ');
            }
            // Remove last space
            str.Remove(str.Length - 1, 1);

            newData[0] = "ComObj value read response (No. " + ObjNum.ToString() + "): " + str.ToString();

            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'ComObj set ram flags response' events
        /// </summary>
        /// <param name="ObjNum">ComObj Number</param>
        /// <param name="response">Response</param>
        private void m_bsc_OnComObjSetRamFlagsResponse(int ObjNum, byte response)
        {
            object[] newData = new Object[1];
            // The single response byte is padded to two hex digits; for example, 5 becomes "0x05".
            string sResponse = "0x" + Convert.ToString(response, 16).PadLeft(2, '0').ToUpper();

            newData[0] = "ComObj set ram flags response (No. " + ObjNum.ToString() + "): " + sResponse;

            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'ComObj get type response' events
        /// </summary>
        /// <param name="ObjNum">ComObj Number</param>
        /// <param name="type">Type</param>
        private void m_bsc_OnComObjGetTypeResponse(int ObjNum, byte type)
        {
            object[] newData = new Object[1];
            // The type byte is shown in hex with the same padding; for example, 18 becomes "0x12".
            string sType = "0x" + Convert.ToString(type, 16).PadLeft(2, '0').ToUpper();

            newData[0] = "ComObj get type response (No. " + ObjNum.ToString() + "): " + sType;

            this.Invoke(m_updata, newData);
        }

        #endregion

        #region Communication object event handler (GrpAddr)

        /// <summary>
        /// Handler for 'GrpAddrWrite confirm' events
        /// </summary>
        /// <param name="GrpAddr">Group address</param>
        /// <param name="Less7Bit">Less7Bit flag</param>
        /// <param name="data">Array of data</param>
        private void m_bsg_OnGrpAddrWriteConfirm(UInt16 GrpAddr, bool Less7Bit, byte[] data)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();
            str.Append("GrpAddr Write Confirm (Addr. ");
            // The group address is printed as four uppercase hex digits; for example, 2561 becomes
            // "0A01".
            str.Append(Convert.ToString(GrpAddr, 16).PadLeft(4, '0').ToUpper());
            str.Append(", Less7Bit = ");
            str.Append(Less7Bit.ToString());
            str.Append("): ");
            // Data bytes follow the header as "0x.." tokens; the last token's trailing space is
            // removed next.
            foreach (byte b in data)
            {
                str.Append("0x");
                str.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                str.Append(' ');
            }
            str.Remove(str.Length - 1, 1);
            newData[0] = str.ToString();
            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'GrpAddrWrite indication' events
        /// </summary>
        /// <param name="GrpAddr">Group address</param>
        /// <param name="Less7Bit">Less7Bit flag</param>
        /// <param name="data">Array of data</param>
        private void m_bsg_OnGrpAddrWriteIndication(UInt16 GrpAddr, bool Less7Bit, byte[] data)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();
            // Same layout as the write confirm line, but with the indication label so that
            // incoming and outgoing telegrams can be told apart in the log.
            str.Append("GrpAddr Write Indication (Addr. ");
            str.Append(Convert.ToString(GrpAddr, 16).PadLeft(4, '0').ToUpper());
            str.Append(", Less7Bit = ");
            str.Append(Less7Bit.ToString());
            str.Append("): ");
            foreach (byte b in data)
            {
                str.Append("0x");
                str.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                str.Append(' ');
            }
            str.Remove(str.Length - 1, 1);
            newData[0] = str.ToString();
            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'GrpAddrRead confirm' events
        /// </summary>
        /// <param name="GrpAddr">Group address</param>
        private void m_bsg_OnGrpAddrReadConfirm(UInt16 GrpAddr)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();
            // A read confirm carries no data, so the line ends right after the four-digit address.
            str.Append("GrpAddr Read Confirm (Addr. ");
            str.Append(Convert.ToString(GrpAddr, 16).PadLeft(4, '0').ToUpper());
            str.Append(")");
            newData[0] = str.ToString();
            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'GrpAddrRead indication' events
        /// </summary>
        /// <param name="GrpAddr">Group address</param>
        private void m_bsg_OnGrpAddrReadIndication(UInt16 GrpAddr)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();
            // A read indication also carries only the address; the value arrives later as a
            // response indication.
            str.Append("GrpAddr Read Indication (Addr. ");
            str.Append(Convert.ToString(GrpAddr, 16).PadLeft(4, '0').ToUpper());
            str.Append(")");
            newData[0] = str.ToString();
            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'GrpAddrResponse confirm' events
        /// </summary>
        /// <param name="GrpAddr">Group address</param>
        /// <param name="Less7Bit">Less7Bit flag</param>
        /// <param name="data">Array of data</param>
        private void m_bsg_OnGrpAddrResponseConfirm(UInt16 GrpAddr, bool Less7Bit, byte[] data)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();
            // Response lines include the Less7Bit flag and the data bytes, formatted like the
            // write lines.
            str.Append("GrpAddr Response Confirm, (Addr. ");
            str.Append(Convert.ToString(GrpAddr, 16).PadLeft(4, '0').ToUpper());
            str.Append(", Less7Bit = ");
            str.Append(Less7Bit.ToString());
            str.Append("): ");
            foreach (byte b in data)
            {
                str.Append("0x");
                str.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                str.Append(' ');
            }
            str.Remove(str.Length - 1, 1);
            newData[0] = str.ToString();
            this.Invoke(m_updata, newData);
        }

        /// <summary>
        /// Handler for 'GrpAddrResponse indication' events
        /// </summary>
        /// <param name="GrpAddr">Group address</param>
        /// <param name="Less7Bit">Less7Bit flag</param>
        /// <param name="data">Array of data</param>
        private void m_bsg_OnGrpAddrResponseIndication(UInt16 GrpAddr, bool Less7Bit,byte[] data)
        {
            object[] newData = new Object[1];
            StringBuilder str = new StringBuilder();
            // Logs response telegrams received for a group address, in the same layout as the
            // response confirm.
            str.Append("GrpAddr Response Indication (Addr. ");
            str.Append(Convert.ToString(GrpAddr, 16).PadLeft(4, '0').ToUpper());
            str.Append(", Less7Bit = ");
            str.Append(Less7Bit.ToString());
            str.Append("): ");
            foreach (byte b in data)
            {
                str.Append("0x");
                str.Append(Convert.ToString(b, 16).PadLeft(2, '0').ToUpper());
                str.Append(' ');
            }
            str.Remove(str.Length - 1, 1);
            newData[0] = str.ToString();
            this.Invoke(m_updata, newData);
        }

        #endregion

        #region Button event handler

        /// <summary>
        /// Click event for "Connect" button
        /// </summary>
        private void BTN_Connect_Click(object sender, EventArgs e)
        {
            // The caption tells whether a connection is open: "Connect" means closed and
            // "Disconnect" means open.
            if (BTN_Connect.Text == "Connect")
            {
                BIM_M_13x_SerialCom_LowLevel.BIM_M_13x_SerialCom_LowLevel_System system;
                // The Windows/Linux radio choice is passed as the system kind to the low-level
                // Connect.
                if (RBTN_Windows.Checked)
                {
                    system = BIM_M_13x_SerialCom_LowLevel.BIM_M_13x_SerialCom_LowLevel_System.windows;
                }
                else
                {
                    system = BIM_M_13x_SerialCom_LowLevel.BIM_M_13x_SerialCom_LowLevel_System.linux;
                }
                try
                {
                    // Connect selected communication object
                    if (tbc_SerialCom.SelectedTab.Text == "Communication objects")
                    {
                        // The port number comes from the selected item's text; for example, the
                        // default index 1 holds "1", which parses to 1.
                        m_bsc.Connect(int.Parse(CBX_SerialPort.Items[CBX_SerialPort.SelectedIndex].ToString()), system);
                    }
                    else
                    {
                        m_bsg.Connect(int.Parse(CBX_SerialPort.Items[CBX_SerialPort.SelectedIndex].ToString()), system);
                    }
                }
                catch (Exception)
                {
                    // On failure the method returns early, so the caption stays "Connect" and
                    // m_activetab is left unchanged.
                    MessageBox.Show("Error, could not connect!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // These two steps run only after a successful Connect, so the caption and the
                // remembered tab always describe an open connection.
                BTN_Connect.Text = "Disconnect";
                // Recorded so that Disconnect targets the object that was connected and the
                // MouseDown handler can keep that tab selected.
                m_activetab = tbc_SerialCom.SelectedIndex;
            }
            else
            {
                try
                {
                    // Disconnect connected communication object
                    if (tbc_SerialCom.TabPages[m_activetab].Text == "Communication objects")
                    {
                        m_bsc.Disconnect();
                    }
                    else
                    {
                        m_bsg.Disconnect();
                    }
                }
                catch (Exception)
                {
                    // If Disconnect throws, the caption stays "Disconnect", so the user can try
                    // again.
                    MessageBox.Show("Error, could not disconnect!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                BTN_Connect.Text = "Connect";
            }
        }

        /// <summary>
        /// Click event for "Clear" button
        /// </summary>
        private void BTN_ClearLSBData_Click(object sender, EventArgs e)
        {
            // Empties the history and resets the count label in the same format that
            // UpdateComObjDataListFunc uses.
            LSB_Data.Items.Clear();
            LBL_TelCount.Text = "Telegram count: " + LSB_Data.Items.Count.ToString();
        }

        /// <summary>
        /// Calls Disconnect on both communication objects when the form closes; this handler does
        /// not check which one was connected.
        /// </summary>
        private void BIM_M_13x_SerialCom_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bsc.Disconnect();
            m_bsg.Disconnect();
        }

        /// <summary>
        /// Click event for "Write" button
        /// </summary>
        private void BTN_ComObjWriteRequest_Click(object sender, EventArgs e)
        {
            int ObjNum;
            try
            {
                // The object number is read as a decimal integer; empty or non-numeric text throws
                // and shows the ObjNum error box.
                ObjNum = int.Parse(TBX_ObjNumWR.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in ObjNum", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Spaces and lowercase "0x" prefixes are removed; for example, "0x12 0xAB" becomes
            // "12AB". An uppercase "0X" is left in place and then fails the regex.
            string sData = TBX_SendData.Text.Replace(" ", "").Replace("0x", "").Trim();
            // The pattern accepts 1 to 16 pairs of hex digits, which means an even length from 2
            // to 32 characters, so the split into pairs below always works.
            Match m = Regex.Match(sData, "^([A-Fa-f0-9]{2}){1,16}$");
            if (m.Success)
            {
                // Each pair of characters becomes one byte; for example, "12AB" becomes {0x12,
                // 0xAB}.
                byte[] ba = new byte[sData.Length / 2];
                for (int i = 0; i < ba.Length; i++)
                    ba[i] = byte.Parse(sData.Substring(i * 2, 2), NumberStyles.HexNumber);
                // A false return from the send call is shown through the shared "Could not send"
                // box.
                if (!m_bsc.SendComObjWriteRequest(ObjNum, ba))
                {
                    ShowErrorBox();
                }
            }
            else
            {
                MessageBox.Show("Error in data string", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Click event for "Read" button
        /// </summary>
        private void BTN_ComObjReadRequest_Click(object sender, EventArgs e)
        {
            int ObjNum;
            try
            {
                ObjNum = int.Parse(TBX_ObjNumRR.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in ObjNum", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The read request needs only the object number; any answer comes back through the
            // read confirm event.
            if (!m_bsc.SendComObjReadRequest(ObjNum))
            {
                ShowErrorBox();
            }
        }

        /// <summary>
        /// Click event for "ValueRead" button
        /// </summary>
        private void BTN_ComObjValueReadRequest_Click(object sender, EventArgs e)
        {
            int ObjNum;
            try
            {
                ObjNum = int.Parse(TBX_ObjNumVRR.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in ObjNum", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Any value comes back later in m_bsc_OnComObjValueReadResponse, not as a return value
            // here.
            if (!m_bsc.SendComObjValueReadRequest(ObjNum))
            {
                ShowErrorBox();
            }
        }

        /// <summary>
        /// Click event for "SetRamFlags" button
        /// </summary>
        private void BTN_ComObjSetRamFlags_Click(object sender, EventArgs e)
        {
            int ObjNum;
            try
            {
                ObjNum = int.Parse(TBX_ObjNumSRF.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in ObjNum", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The flags text is normalised the same way as the write data before it is checked.
            string flags = TBX_FlagsByte.Text.Replace(" ", "").Replace("0x", "").Trim();
            // Exactly one hex pair is allowed; for example, "0x1F" becomes "1F", which parses to
            // 31.
            Match m = Regex.Match(flags, "^([A-Fa-f0-9]{2}){1}$");
            if (m.Success)
            {
                byte p_flags = byte.Parse(flags, NumberStyles.HexNumber);
                if (!m_bsc.SendComObjSetRamFlags(ObjNum, p_flags))
                {
                    ShowErrorBox();
                }
            }
            else
            {
                MessageBox.Show("Error in flags byte", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Click event for "GetType" button
        /// </summary>
        private void BTN_ComObjGetType_Click(object sender, EventArgs e)
        {
            int ObjNum;
            try
            {
                ObjNum = int.Parse(TBX_ObjNumGT.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in ObjNum", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The type comes back through m_bsc_OnComObjGetTypeResponse; the return value only
            // tells whether sending worked.
            if (!m_bsc.SendComObjGetType(ObjNum))
            {
                ShowErrorBox();
            }
        }

        /// <summary>
        /// Click event for "Write" button of group address communication object
        /// </summary>
        private void BTN_GrpAddrWriteRequest_Click(object sender, EventArgs e)
        {
            UInt16 GrpAddr;
            try
            {
                // The group address is parsed as plain hex: "0A01" gives 2561. Text with a "0x"
                // prefix, or a value above FFFF, throws and shows the GrpAddr error box.
                GrpAddr = UInt16.Parse(TBX_GrpAddrWR.Text, NumberStyles.HexNumber);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in GrpAddr", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The data is checked like the ComObj write data: 1 to 16 hex byte pairs, with spaces
            // and "0x" removed first.
            string sData = TBX_GrpAddrSendData.Text.Replace(" ", "").Replace("0x", "").Trim();
            Match m = Regex.Match(sData, "^([A-Fa-f0-9]{2}){1,16}$");
            if (m.Success)
            {
                byte[] ba = new byte[sData.Length / 2];
                for (int i = 0; i < ba.Length; i++)
                    ba[i] = byte.Parse(sData.Substring(i * 2, 2), NumberStyles.HexNumber);

                // The Less7Bit checkbox state is passed along with the address and the bytes.
                if (!m_bsg.SendGrpAddrWriteRequest(GrpAddr, CBX_Less7Bit_WR.Checked, ba))
                {
                    ShowErrorBox();
                }
            }
            else
            {
                MessageBox.Show("Error in data string", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Click event for "Read" button of group address communication object
        /// </summary>
        private void BTN_GrpAddrReadRequest_Click(object sender, EventArgs e)
        {
            UInt16 GrpAddr;
            try
            {
                GrpAddr = UInt16.Parse(TBX_GrpAddrRR.Text, NumberStyles.HexNumber);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in GrpAddr", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A read request sends only the address; the result appears later as a read confirm
            // and possibly a response indication.
            if (!m_bsg.SendGrpAddrReadRequest(GrpAddr))
            {
                ShowErrorBox();
            }
        }

        /// <summary>
        /// Click event for "Response" button of group address communication object
        /// </summary>
        private void BTN_GrpAddrResponseRequest_Click(object sender, EventArgs e)
        {
            UInt16 GrpAddr;
            try
            {
                GrpAddr = UInt16.Parse(TBX_GrpAddrReR.Text, NumberStyles.HexNumber);
            }
            catch (Exception)
            {
                MessageBox.Show("Error in GrpAddr", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The response data uses its own text box and checkbox, which are separate from the
            // write row's.
            string sData = TBX_GrpAddrSendDataReR.Text.Replace(" ", "").Replace("0x", "").Trim();
            Match m = Regex.Match(sData, "^([A-Fa-f0-9]{2}){1,16}$");
            if (m.Success)
            {
                byte[] ba = new byte[sData.Length / 2];
                for (int i = 0; i < ba.Length; i++)
                    ba[i] = byte.Parse(sData.Substring(i * 2, 2), NumberStyles.HexNumber);

                // Sent with CBX_Less7Bit_ReR, not the write row's checkbox.
                if (!m_bsg.SendGrpAddrResponseRequest(GrpAddr, CBX_Less7Bit_ReR.Checked, ba))
                {
                    ShowErrorBox();
                }
            }
            else
            {
                MessageBox.Show("Error in data string", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Generic functions

        private void tbc_SerialCom_MouseDown(object sender, MouseEventArgs e)
        {
            // While a connection is open, a mouse click on the tab control puts the selection back
            // to the connected tab, so the other object cannot be used.
            if (BTN_Connect.Text != "Connect")
            {
                tbc_SerialCom.SelectedIndex = m_activetab;
            }
        }

        /// <summary>
        /// Shows common error message
        /// </summary>
        private void ShowErrorBox()
        {
            // Shared by all send handlers whenever a Send method returns false.
            MessageBox.Show("Could not send", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}
