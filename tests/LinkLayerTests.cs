using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Xunit;

namespace BIM_M_13x_SerialCom.Tests
{
    /// <summary>
    /// The rules of the link layer that every telegram rests on, over a serial line whose other end the test plays.
    /// </summary>
    public class LinkLayerTests : IDisposable
    {
        private class LinkLayer : BIM_M_13x_SerialCom_LowLevel
        {
            public readonly BlockingCollection<byte[]> Received = new BlockingCollection<byte[]>();

            protected override void OnReceiveMsg(byte[] msg)
            {
                Received.Add(msg);
            }

            public bool Send(params byte[] msg)
            {
                return SendMsg(msg);
            }

            /// <summary>The next telegram delivered, or null when none comes within the time.</summary>
            public byte[] Next(int milliseconds = 2000)
            {
                byte[] msg;
                return Received.TryTake(out msg, milliseconds) ? msg : null;
            }
        }

        private readonly SerialLine m_line = new SerialLine();
        private readonly LinkLayer m_link = new LinkLayer();

        public void Dispose()
        {
            // The program's port is closed before socat and its links go away.
            m_link.Disconnect();
            m_line.Dispose();
        }

        private void Connect()
        {
            m_link.Connect(SerialLine.Port, BIM_M_13x_SerialCom_LowLevel.BIM_M_13x_SerialCom_LowLevel_System.linux);
        }

        [Fact]
        public void Send_RepeatsTheFrameOnNackAndOnTimeout()
        {
            Connect();
            // After Connect the first frame carries counter 0; with 0xA6 0x05 it is 05 00 A6 05
            // 55.
            Assert.True(m_link.Send(0xA6, 0x05));
            byte[] frame = SerialLine.Frame(0, 0xA6, 0x05);
            Assert.Equal(frame, m_line.ReadFrame());

            // A NACK brings back the same frame with the same counter, not a new one.
            m_line.Write(SerialLine.NACK);
            Assert.Equal(frame, m_line.ReadFrame());

            // no answer: the frame comes again after the acknowledge timeout
            Assert.Equal(frame, m_line.ReadFrame());

            // Only this ACK lets the queue move on, so the next frame carries counter 1.
            m_line.Write(SerialLine.ACK);
            Assert.True(m_link.Send(0xA9, 0x05));
            Assert.Equal(SerialLine.Frame(1, 0xA9, 0x05), m_line.Receive());
        }

        [Fact]
        public void Receive_NacksBadChecksumAndDeliversRepeatsOnce()
        {
            Connect();
            byte[] bad = SerialLine.Frame(0, 0xA1, 0x05, 0x01);
            // One more in the checksum byte is enough for a NACK.
            bad[bad.Length - 1]++;
            m_line.Write(bad);
            Assert.Equal(SerialLine.NACK, m_line.ReadByte());

            // more bytes than the longest message, as in one read, are answered with NACK at once
            m_line.Write(new byte[] { 30 }.Concat(new byte[29]).ToArray());
            Assert.Equal(SerialLine.NACK, m_line.ReadByte());

            byte[] good = SerialLine.Frame(0, 0xA1, 0x05, 0x01);
            // The same frame with the same counter, as when an ACK was lost: both are
            // acknowledged, but only the first is delivered.
            m_line.WriteAcknowledged(good);
            m_line.WriteAcknowledged(good);
            Assert.Equal(new byte[] { 0xA1, 0x05, 0x01 }, m_link.Next());
            // A short wait, since nothing more is expected.
            Assert.Null(m_link.Next(300));

            // ACK and NACK bytes in front of a frame are taken off before it is read
            m_line.WriteAcknowledged(new byte[] { SerialLine.ACK, SerialLine.NACK }.Concat(SerialLine.Frame(1, 0xA1, 0x06, 0x02)).ToArray());
            Assert.Equal(new byte[] { 0xA1, 0x06, 0x02 }, m_link.Next());
        }

        [Fact]
        public void Receive_OutOfSyncFrame_IsAnsweredWithResetAndTakenAfterIt()
        {
            Connect();
            m_line.Send(0xA1, 0x05, 0x01);
            Assert.Equal(new byte[] { 0xA1, 0x05, 0x01 }, m_link.Next());

            // a counter that is neither the expected one nor the one before asks for a reset
            m_line.Write(SerialLine.Frame(5, 0xA1, 0x05, 0x02));
            // The reset is telegram 0x33 and carries counter 0 itself.
            Assert.Equal(SerialLine.Frame(0, 0x33), m_line.ReadFrame());
            // the other end acknowledges the reset and sends its frame again, counting from 0
            // (within the acknowledge timeout, so that the acknowledge alone has to wake the link layer)
            m_line.Write(SerialLine.ACK);
            Thread.Sleep(50);
            // After the reset the module side counts from 0 again, so the frame goes with counter
            // 0.
            m_line.CountAnew();
            m_line.Send(0xA1, 0x05, 0x02);
            Assert.Equal(new byte[] { 0xA1, 0x05, 0x02 }, m_link.Next());

            // again, with the frame sent again while the reset waits for its acknowledge
            byte[] outOfSync = SerialLine.Frame(5, 0xA1, 0x05, 0x03);
            m_line.Write(outOfSync);
            Assert.Equal(SerialLine.Frame(0, 0x33), m_line.ReadFrame());
            m_line.Write(outOfSync);
            Thread.Sleep(30);
            m_line.Write(SerialLine.ACK);
            // Long enough for the acknowledge to be taken before the frame comes again from 0.
            Thread.Sleep(150);
            m_line.CountAnew();
            m_line.Send(0xA1, 0x05, 0x03);
            Assert.Equal(new byte[] { 0xA1, 0x05, 0x03 }, m_link.Next());
        }

        [Fact]
        public void Send_AnswersFalseBeforeConnectAndPastThreeQueued()
        {
            // Not connected yet, so the telegram is refused, not queued.
            Assert.False(m_link.Send(0xA6, 0x05));

            Connect();
            Assert.True(m_link.Send(0xA6, 0x01));
            Assert.True(m_link.Send(0xA6, 0x02));
            Assert.True(m_link.Send(0xA6, 0x03));
            // Nothing on the line answers, so the three stay pending and the fourth is refused.
            Assert.False(m_link.Send(0xA6, 0x04));
        }
    }
}
