using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BIM_M_13x_SerialCom.Tests
{
    /// <summary>
    /// A pseudo-terminal serial line made with socat: the program opens /dev/ttyS{Port}, and the test plays
    /// the module at the other end, /dev/ttyS{Port + 10}, byte for byte.
    /// </summary>
    public sealed class SerialLine : IDisposable
    {
        /// <summary>
        /// The program's end; the test plays the module on port 17.
        /// </summary>
        public const int Port = 7;
        /// <summary>
        /// Asserted not to exist, so a Connect there fails.
        /// </summary>
        public const int PortWithNoDevice = 8;
        public const byte ACK = 0xC3;
        public const byte NACK = 0xCC;
        /// <summary>
        /// How long the test waits for an acknowledge before it writes again.
        /// </summary>
        private const int ACK_TIMEOUT = 100;
        private const int READ_TIMEOUT = 2000;

        private readonly Process m_socat;
        private readonly SerialPort m_module;
        private byte m_seqCounter;
        private byte[] m_lastReceived;

        public SerialLine()
        {
            // Stale links would let the wait below pass before socat has made its own.
            RemoveLinks();
            Assert.False(File.Exists(Device(PortWithNoDevice)));

            // raw and echo=0, so bytes pass unchanged and none come back to the sender.
            m_socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Device(Port) + " pty,raw,echo=0,link=" + Device(Port + 10)) { UseShellExecute = false });
            Poll.Until(() => File.Exists(Device(Port)) && File.Exists(Device(Port + 10)));

            m_module = new SerialPort(Device(Port + 10), 19200, Parity.Even, 8, StopBits.One);
            m_module.ReadTimeout = READ_TIMEOUT;
            m_module.Open();
        }

        private static string Device(int port)
        {
            return "/dev/ttyS" + port;
        }

        /// <summary>Removes the line's links left by a socat that was killed; never a real device node.</summary>
        private static void RemoveLinks()
        {
            foreach (string path in new[] { Device(Port), Device(Port + 10) })
            {
                FileInfo link = new FileInfo(path);
                // Attributes is -1 for a path that does not exist, and a link made by socat
                // carries ReparsePoint.
                if ((int)link.Attributes != -1 && (link.Attributes & FileAttributes.ReparsePoint) != 0)
                    link.Delete();
                else if (link.Exists)
                    throw new InvalidOperationException(path + " is a real device");
            }
        }

        /// <summary>A frame as the link layer builds it: length, sequence counter, telegram, checksum.</summary>
        public static byte[] Frame(byte seqCounter, params byte[] telegram)
        {
            // The length byte counts the whole frame, itself and the checksum included, so a
            // telegram of 2 bytes gives 5.
            byte[] frame = new byte[] { (byte)(telegram.Length + 3), seqCounter }.Concat(telegram).Concat(new byte[1]).ToArray();
            // The checksum is 0xA5 plus all bytes before it, mod 256: 07 00 A2 05 01 FF sum to
            // 430, and 0xA5 + 430 = 595 gives 0x53.
            frame[frame.Length - 1] = (byte)((0xA5 + frame.Take(frame.Length - 1).Sum(b => b)) & 0xFF);
            return frame;
        }

        public void Write(params byte[] bytes)
        {
            m_module.Write(bytes, 0, bytes.Length);
        }

        public byte ReadByte()
        {
            return (byte)m_module.ReadByte();
        }

        /// <summary>Reads one frame from the program, byte for byte, and answers nothing.</summary>
        public byte[] ReadFrame()
        {
            // Kept so that Receive and AwaitAck can tell a repeat of this frame.
            m_lastReceived = ReadFrame(ReadByte());
            return m_lastReceived;
        }

        private byte[] ReadFrame(byte length)
        {
            byte[] frame = new byte[length];
            frame[0] = length;
            for (int i = 1; i < frame.Length; i++)
                frame[i] = ReadByte();
            return frame;
        }

        /// <summary>
        /// Reads the next frame from the program and acknowledges it. A repeat of the frame before, sent again
        /// because its acknowledge came late, is acknowledged again and passed over, as the link layer does.
        /// </summary>
        public byte[] Receive()
        {
            byte[] previous = m_lastReceived;
            byte[] frame;
            do
            {
                frame = ReadFrame();
                Write(ACK);
            }
            while (previous != null && frame.SequenceEqual(previous));
            return frame;
        }

        /// <summary>Sends a telegram as the module does and checks that the program acknowledges it.</summary>
        public void Send(params byte[] telegram)
        {
            WriteAcknowledged(Frame(m_seqCounter, telegram));
            // This is a byte, so after 255 the counter goes on at 0.
            m_seqCounter++;
        }

        /// <summary>
        /// Writes the bytes and checks that the program acknowledges them; with no acknowledge within the
        /// timeout they go again, as the link layer does with a frame.
        /// </summary>
        public void WriteAcknowledged(byte[] bytes)
        {
            bool acknowledged = false;
            // Up to 10 tries of 100 ms each before the test fails.
            for (int i = 0; i < 10 && !acknowledged; i++)
            {
                Write(bytes);
                acknowledged = AwaitAck();
            }
            Assert.True(acknowledged, "no acknowledge");
        }

        private bool AwaitAck()
        {
            m_module.ReadTimeout = ACK_TIMEOUT;
            try
            {
                byte b;
                // Any other byte is taken as the length byte of a frame.
                while ((b = ReadByte()) != ACK)
                {
                    // only a repeat of the frame before may come in between
                    Assert.Equal(m_lastReceived, ReadFrame(b));
                    Write(ACK);
                }
                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
            finally
            {
                // Restored even on a timeout, so later reads wait the full 2 s again.
                m_module.ReadTimeout = READ_TIMEOUT;
            }
        }

        /// <summary>The module counts its frames from 0 again, as after a Connect or a reset.</summary>
        public void CountAnew()
        {
            m_seqCounter = 0;
            m_lastReceived = null;
        }

        /// <summary>True when the program sends nothing for a while.</summary>
        public bool StaysSilent()
        {
            Thread.Sleep(300);
            // This proves only that nothing came within the 300 ms.
            return m_module.BytesToRead == 0;
        }

        public void Dispose()
        {
            m_module.Close();
            // A killed socat leaves its links behind, so they are removed once it has exited.
            m_socat.Kill();
            m_socat.WaitForExit();
            RemoveLinks();
        }
    }
}
