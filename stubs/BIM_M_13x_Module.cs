// Stand-in for a BIM M 13x module at the far end of the serial line. It is no bus and no device:
// it keeps the values of the communication objects and group addresses in memory and answers each
// telegram from that state. A line of hex bytes typed on standard input goes out as one telegram,
// as the bus would send an indication.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BIM_M_13x_SerialCom
{
    class BIM_M_13x_Module : BIM_M_13x_SerialCom_LowLevel
    {
        private Dictionary<int, byte[]> m_objvalues = new Dictionary<int, byte[]>();
        private Dictionary<int, byte> m_objflags = new Dictionary<int, byte>();
        private Dictionary<int, byte[]> m_grpvalues = new Dictionary<int, byte[]>();   // less7 flag, then data

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11;
            BIM_M_13x_Module module = new BIM_M_13x_Module();
            module.Connect(port, BIM_M_13x_SerialCom_LowLevel_System.linux);
            Console.WriteLine("BIM M 13x module stand-in on /dev/ttyS" + port + ". Type a telegram in hex (e.g. A1 05 2A), Ctrl-D ends.");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string hex = line.Replace(" ", "");
                if (hex.Length == 0)
                    continue;
                try
                {
                    if (hex.Length % 2 != 0)
                        throw new FormatException();
                    byte[] msg = new byte[hex.Length / 2];
                    for (int i = 0; i < msg.Length; i++)
                        msg[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
                    module.Send(msg);
                }
                catch (FormatException)
                {
                    Console.WriteLine("Not hex pairs: " + line);
                }
            }
            module.Disconnect();
        }

        private static string Hex(byte[] msg)
        {
            return string.Join(" ", msg.Select(b => b.ToString("X2")));
        }

        private void Send(params byte[] msg)
        {
            Console.WriteLine("-> " + Hex(msg) + (SendMsg(msg) ? "" : "  (not sent: queue full)"));
        }

        private static byte[] Concat(byte[] head, byte[] tail)
        {
            return head.Concat(tail).ToArray();
        }

        private static byte[] Value(Dictionary<int, byte[]> values, int key, int length)
        {
            byte[] value;
            return values.TryGetValue(key, out value) ? value : new byte[length];
        }

        protected override void OnReceiveMsg(byte[] msg)
        {
            Console.WriteLine("<- " + Hex(msg));
            byte[] args = msg.Skip(1).ToArray();
            int obj = args.Length > 0 ? args[0] : 0;
            int grp = args.Length > 1 ? (args[0] << 8) + args[1] : 0;

            switch (msg[0])
            {
                case 0xA2:  // ComObj write request
                    m_objvalues[obj] = args.Skip(1).ToArray();
                    Send(0xA3, args[0], 0x01);
                    break;
                case 0xA6:  // ComObj read request: confirm, then the indication of the value held
                    Send(0xA7, args[0], 0x01);
                    Send(Concat(new byte[] { 0xA1, args[0] }, Value(m_objvalues, obj, 1)));
                    break;
                case 0xA9:  // ComObj value read request
                    Send(Concat(new byte[] { 0xAA, args[0] }, Value(m_objvalues, obj, 1)));
                    break;
                case 0xAC:  // ComObj set RAM flags
                    m_objflags[obj] = args[1];
                    Send(0xAD, args[0], m_objflags[obj]);
                    break;
                case 0xAE:  // ComObj get type: length in bytes of the value held
                    Send(0xAF, args[0], (byte)Value(m_objvalues, obj, 1).Length);
                    break;
                case 0xB1:  // GrpAddr write request
                case 0xB9:  // GrpAddr response request
                    m_grpvalues[grp] = args.Skip(2).ToArray();
                    Send(Concat(new byte[] { (byte)(msg[0] + 1) }, args));
                    break;
                case 0xB5:  // GrpAddr read request: confirm, then the response indication of the value held
                    Send(0xB6, args[0], args[1]);
                    Send(Concat(new byte[] { 0xBB, args[0], args[1] }, Value(m_grpvalues, grp, 2)));
                    break;
            }
        }
    }
}
