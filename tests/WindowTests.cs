/*
 * Drives the main window end to end. Each test connects the form to one end of a socat line and
 * plays the module at the other end through SerialLine. It checks the frames the form sends and
 * the history lines it shows for the frames the module sends back. xUnit builds a fresh instance
 * for each test, so every test gets its own line and window. Buttons are pressed without waiting
 * for their handlers, so each check polls for its result: a history line, a message box or a frame
 * read from the line.
 */
using System;
using Xunit;

namespace BIM_M_13x_SerialCom.Tests
{
    /// <summary>
    /// The jobs of the main window, over a serial line whose other end the test plays as the module.
    /// </summary>
    public class WindowTests : IDisposable
    {
        private const string ComObjTab = "Communication objects";
        private const string GrpAddrTab = "Group addresses";

        /// <summary>
        /// Field initializers run in declaration order, so the socat line and its links exist
        /// before the window is created.
        /// </summary>
        private readonly SerialLine m_line = new SerialLine();
        private readonly Window m_window = new Window();

        public void Dispose()
        {
            // The form is closed first, while the line it may still hold open exists.
            m_window.Dispose();
            m_line.Dispose();
        }

        private void Connect(string tab)
        {
            // Window.Connect only queues the click, so waiting for the button to read Disconnect
            // is what shows the port opened. A failed connect leaves it as Connect, and the poll
            // runs out its 5 s before the assert fails.
            m_window.Connect(SerialLine.Port, tab);
            m_window.WaitForConnectButton("Disconnect");
        }

        [Fact]
        public void Start_ShowsTitlePortAndTabs()
        {
            Assert.StartsWith("BIM M 13x SerialCom (v", m_window.Title);
            Assert.Equal("1", m_window.TextOf("CBX_SerialPort"));
            Assert.Equal(ComObjTab, m_window.TextOf("tbp_ComObj"));
            Assert.Equal(GrpAddrTab, m_window.TextOf("tbp_GrpAddr"));
        }

        [Fact]
        public void Connect_AfterAFailedConnect_WorksAndDisconnects()
        {
            // Port 8 has no device node, which SerialLine's constructor asserts, so opening it
            // fails and the form reports this in a message box.
            m_window.Connect(SerialLine.PortWithNoDevice, ComObjTab);
            Assert.Equal("Error, could not connect!", m_window.CloseMessageBox());
            Assert.Equal("Connect", m_window.TextOf("BTN_Connect"));

            Connect(ComObjTab);
            m_window.Type("TBX_ObjNumRR", "5");
            m_window.Click("BTN_ComObjReadRequest");
            // The first frame after Connect carries sequence counter 0. Receive acknowledges it so
            // the link layer does not send it again.
            Assert.Equal(SerialLine.Frame(0, 0xA6, 0x05), m_line.Receive());

            // the tab changed by keyboard: Disconnect still closes the connected port
            m_window.SelectTab(GrpAddrTab);
            // After the disconnect, the module's frame gets neither ACK nor NACK within the 300 ms
            // StaysSilent waits, which shows the form no longer reads the port.
            m_window.Click("BTN_Connect");
            m_window.WaitForConnectButton("Connect");
            m_line.Write(SerialLine.Frame(0, 0xA1, 0x05, 0x01));
            Assert.True(m_line.StaysSilent());
        }

        [Fact]
        public void ComObjWriteRequest_SendsFrameAndShowsConfirm()
        {
            Connect(ComObjTab);
            m_window.Type("TBX_ObjNumWR", "5");
            m_window.Type("TBX_SendData", "01 FF");
            m_window.Click("BTN_ComObjWriteRequest");

            // The frame is spelled out rather than built with Frame: length 7 is four telegram
            // bytes plus 3, then counter 0, then the checksum (0xA5 + 0x07 + 0x00 + 0xA2 + 0x05 +
            // 0x01 + 0xFF) & 0xFF = 595 & 0xFF = 0x53.
            Assert.Equal(new byte[] { 0x07, 0x00, 0xA2, 0x05, 0x01, 0xFF, 0x53 }, m_line.Receive());
            // A confirm whose last byte is 0x01 appears in the history as True.
            m_line.Send(0xA3, 0x05, 0x01);
            m_window.WaitFor("ComObj write confirm (No. 5): True");
        }

        [Fact]
        public void ComObjReadRequest_ShowsConfirmAndIndication()
        {
            Connect(ComObjTab);
            m_window.Type("TBX_ObjNumRR", "5");
            m_window.Click("BTN_ComObjReadRequest");

            Assert.Equal(SerialLine.Frame(0, 0xA6, 0x05), m_line.Receive());
            m_line.Send(0xA7, 0x05, 0x01);
            // The read is answered twice, first by the confirm and then by the indication carrying
            // the value, whose bytes the history lists in hex.
            m_line.Send(0xA1, 0x05, 0x01, 0xFF);
            m_window.WaitFor("ComObj read confirm (No. 5): True");
            m_window.WaitFor("ComObj Indication (No. 5): 0x01 0xFF");
        }

        [Fact]
        public void ComObjValueReadRequest_ShowsResponse()
        {
            Connect(ComObjTab);
            m_window.Type("TBX_ObjNumVRR", "5");
            m_window.Click("BTN_ComObjValueReadRequest");

            Assert.Equal(SerialLine.Frame(0, 0xA9, 0x05), m_line.Receive());
            m_line.Send(0xAA, 0x05, 0x2A);
            m_window.WaitFor("ComObj value read response (No. 5): 0x2A");
        }

        [Fact]
        public void ComObjSetRamFlags_SendsFlagsAndShowsResponse()
        {
            Connect(ComObjTab);
            m_window.Type("TBX_ObjNumSRF", "5");
            m_window.Type("TBX_FlagsByte", "1F");
            m_window.Click("BTN_ComObjSetRamFlags");

            Assert.Equal(SerialLine.Frame(0, 0xAC, 0x05, 0x1F), m_line.Receive());
            m_line.Send(0xAD, 0x05, 0x1F);
            m_window.WaitFor("ComObj set ram flags response (No. 5): 0x1F");
        }

        [Fact]
        public void ComObjGetType_ShowsResponse()
        {
            Connect(ComObjTab);
            m_window.Type("TBX_ObjNumGT", "5");
            m_window.Click("BTN_ComObjGetType");

            Assert.Equal(SerialLine.Frame(0, 0xAE, 0x05), m_line.Receive());
            m_line.Send(0xAF, 0x05, 0x02);
            m_window.WaitFor("ComObj get type response (No. 5): 0x02");
        }

        [Fact]
        public void GrpAddrWriteRequest_SendsHexAddressAndLess7Bit()
        {
            Connect(GrpAddrTab);
            // The address is typed as four hex digits and goes out as the two bytes 0x12 0x34. The
            // ticked Less7Bit box becomes the 0x01 ahead of the data.
            m_window.Type("TBX_GrpAddrWR", "1234");
            m_window.Do(() => m_window.Find<System.Windows.Forms.CheckBox>("CBX_Less7Bit_WR").Checked = true);
            m_window.Type("TBX_GrpAddrSendData", "01");
            m_window.Click("BTN_GrpAddrWriteRequest");

            Assert.Equal(SerialLine.Frame(0, 0xB1, 0x12, 0x34, 0x01, 0x01), m_line.Receive());
            m_line.Send(0xB2, 0x12, 0x34, 0x01, 0x01);
            m_window.WaitFor("GrpAddr Write Confirm (Addr. 1234, Less7Bit = True): 0x01");
        }

        [Fact]
        public void GrpAddrReadRequest_ShowsConfirmAndResponseIndication()
        {
            // not connected yet: the request is not sent, and the window says so
            m_window.SelectTab(GrpAddrTab);
            m_window.Type("TBX_GrpAddrRR", "1234");
            m_window.Click("BTN_GrpAddrReadRequest");
            // SendMsg answers false before Connect, and the form turns that answer into this
            // message box.
            Assert.Equal("Could not send", m_window.CloseMessageBox());

            Connect(GrpAddrTab);
            // TBX_GrpAddrRR still holds 1234 from before the connect, so the request goes out
            // without typing it again.
            m_window.Click("BTN_GrpAddrReadRequest");

            Assert.Equal(SerialLine.Frame(0, 0xB5, 0x12, 0x34), m_line.Receive());
            m_line.Send(0xB6, 0x12, 0x34);
            // The byte after the address, 0x00, is the Less7Bit flag, shown as False, ahead of the
            // data 0x2A.
            m_line.Send(0xBB, 0x12, 0x34, 0x00, 0x2A);
            m_window.WaitFor("GrpAddr Read Confirm (Addr. 1234)");
            m_window.WaitFor("GrpAddr Response Indication (Addr. 1234, Less7Bit = False): 0x2A");
        }

        [Fact]
        public void GrpAddrResponseRequest_ShowsConfirm()
        {
            Connect(GrpAddrTab);
            m_window.Type("TBX_GrpAddrReR", "1234");
            m_window.Type("TBX_GrpAddrSendDataReR", "2A");
            m_window.Click("BTN_GrpAddrResponseRequest");

            Assert.Equal(SerialLine.Frame(0, 0xB9, 0x12, 0x34, 0x00, 0x2A), m_line.Receive());
            m_line.Send(0xBA, 0x12, 0x34, 0x00, 0x2A);
            m_window.WaitFor("GrpAddr Response Confirm, (Addr. 1234, Less7Bit = False): 0x2A");
        }

        [Fact]
        public void TelegramsFromTheBus_AppearInHistory()
        {
            Connect(ComObjTab);
            m_line.Send(0xA1, 0x05, 0x2A);
            m_window.WaitFor("ComObj Indication (No. 5): 0x2A");
            m_window.Click("BTN_Connect");
            m_window.WaitForConnectButton("Connect");

            Connect(GrpAddrTab);
            // After the reconnect the form's link layer expects counter 0 again, so the module's
            // frames must count from 0 as well.
            m_line.CountAnew();
            m_line.Send(0xB3, 0x12, 0x34, 0x00, 0x01);
            m_line.Send(0xB7, 0x12, 0x34);
            m_window.WaitFor("GrpAddr Write Indication (Addr. 1234, Less7Bit = False): 0x01");
            m_window.WaitFor("GrpAddr Read Indication (Addr. 1234)");
        }

        [Fact]
        public void History_CountsTelegramsAndClears()
        {
            Connect(ComObjTab);
            m_line.Send(0xA1, 0x05, 0x01);
            m_line.Send(0xA1, 0x06, 0x02);
            m_window.WaitFor("ComObj Indication (No. 6): 0x02");
            Assert.Equal("Telegram count: 2", m_window.TextOf("LBL_TelCount"));

            m_window.Click("BTN_ClearLSBData");
            // The click was only queued with BeginInvoke. An empty Invoke behind it returns only
            // after the click handler ran, so the history is read after the clear.
            m_window.Do(() => { });
            Assert.Empty(m_window.History);
            Assert.Equal("Telegram count: 0", m_window.TextOf("LBL_TelCount"));
        }

        [Theory]
        [InlineData("TBX_ObjNumWR", "", "BTN_ComObjWriteRequest", "Error in ObjNum")]
        [InlineData("TBX_SendData", "0x1", "BTN_ComObjWriteRequest", "Error in data string")]
        [InlineData("TBX_FlagsByte", "1F2", "BTN_ComObjSetRamFlags", "Error in flags byte")]
        [InlineData("TBX_GrpAddrWR", "12G4", "BTN_GrpAddrWriteRequest", "Error in GrpAddr")]
        public void RejectedInput_SendsNothingAndShowsError(string field, string input, string button, string error)
        {
            // Group address buttons sit on the other tab, and Connect chooses it.
            Connect(button.StartsWith("BTN_GrpAddr") ? GrpAddrTab : ComObjTab);
            // Every field gets a valid value first, so the field under test is the only bad one
            // and its error is the one shown.
            foreach (string valid in new[] { "TBX_ObjNumWR=5", "TBX_SendData=01", "TBX_ObjNumSRF=5", "TBX_FlagsByte=1F", "TBX_GrpAddrWR=1234", "TBX_GrpAddrSendData=01" })
                m_window.Type(valid.Split('=')[0], valid.Split('=')[1]);
            m_window.Type(field, input);
            m_window.Click(button);

            Assert.Equal(error, m_window.CloseMessageBox());
            // A rejected input must not reach the line, so no byte may arrive within 300 ms.
            Assert.True(m_line.StaysSilent());
        }
    }
}
