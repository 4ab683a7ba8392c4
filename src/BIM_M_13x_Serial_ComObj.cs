/*
 * Builds and decodes communication-object messages for a serial module, on top of the base class's
 * SendMsg and OnReceiveMsg. Each outgoing request is a byte array with the command code at index
 * 0, the object number's low 8 bits at index 1, and any payload after that. The Send methods
 * return SendMsg's result straight away. Replies arrive later through OnReceiveMsg, which switches
 * on the command byte and raises the matching event with the object number and the status, type or
 * payload bytes.
 */
using System;

namespace BIM_M_13x_SerialCom
{
    class BIM_M_13x_Serial_ComObj : BIM_M_13x_SerialCom_LowLevel
    {
        #region Comobj Message Definitions
        /// <summary>
        /// Command codes; each request is paired with a reply code one higher (0xA2/0xA3,
        /// 0xA6/0xA7, 0xA9/0xAA, 0xAC/0xAD, 0xAE/0xAF), while indications use 0xA1.
        /// </summary>
        private const byte COMMOBJ_INDICATION = 0xA1;
        private const byte COMMOBJ_WRITEREQUEST = 0xA2;
        private const byte COMMOBJ_WRITECONFIRM = 0xA3;
        private const byte COMMOBJ_READREQUEST = 0xA6;
        private const byte COMMOBJ_READCONFIRM = 0xA7;
        private const byte COMMOBJ_VALUEREADREQUEST = 0xA9;
        private const byte COMMOBJ_VALUEREADRESPONSE = 0xAA;
        private const byte COMMOBJ_SETRAMFLAGS = 0xAC;
        private const byte COMMOBJ_SETRAMFLAGSRESPONSE = 0xAD;
        private const byte COMMOBJ_GETTYPE = 0xAE;
        private const byte COMMOBJ_GETTYPERESPONSE = 0xAF;

        /// <summary>
        /// Fixed header layout shared by every outgoing and incoming message; payload or status
        /// always starts at index 2.
        /// </summary>
        private const int MESSAGE_CMD_POS = 0;
        private const int MESSAGE_OBJNUM_POS = 1;
        #endregion

        /// <summary>
        /// ObjNum in every event comes from a single message byte, so handlers only ever see 0 to
        /// 255.
        /// </summary>
        public delegate void OnComObjIndicationEventHandler(int ObjNum, byte[] data);
        public event OnComObjIndicationEventHandler OnComObjIndication;

        public delegate void OnComObjWriteConfirmEventHanler(int ObjNum, bool confirm);
        public event OnComObjWriteConfirmEventHanler OnComObjWriteConfirm;

        public delegate void OnComObjReadConfirmEventHanler(int ObjNum, bool confirm);
        public event OnComObjReadConfirmEventHanler OnComObjReadConfirm;

        public delegate void OnComObjValueReadResponseEventHandler(int ObjNum, byte[] data);
        public event OnComObjValueReadResponseEventHandler OnComObjValueReadResponse;

        public delegate void OnComObjSetRamFlagsResponseEventHandler(int ObjNum, byte response);
        public event OnComObjSetRamFlagsResponseEventHandler OnComObjSetRamFlagsResponse;

        public delegate void OnComObjGetTypeResponseEventHandler(int ObjNum, byte type);
        public event OnComObjGetTypeResponseEventHandler OnComObjGetTypeResponse;

        /// <summary>
        /// Sends a Write Request and returns immediately
        /// </summary>
        /// <param name="ObjNum">Object Number to write to</param>
        /// <param name="data">data to write. data.Length must match datapointsize of outgoing datapoint. Use 4 hex digits for datapoints &gt;6 Bytes</param>
        /// <returns>true on success</returns>
        public bool SendComObjWriteRequest(int ObjNum, byte[] data)
        {
            // Message is two header bytes plus the payload; for example, two data bytes give
            // [0xA2, obj, d0, d1].
            byte[] tmp = new byte[data.Length + 2];
            tmp[MESSAGE_CMD_POS] = COMMOBJ_WRITEREQUEST;
            // Only the low byte of ObjNum is sent, so 300 goes out as 44 (300 - 256).
            tmp[MESSAGE_OBJNUM_POS] = (byte)(ObjNum & 0xFF);
            Array.Copy(data, 0, tmp, 2, data.Length);
            return SendMsg(tmp);
        }

        /// <summary>
        /// Sends a Read Request.
        /// Use the OnComObjReadConfirm Eventhandler to receive the Status of the request, and wait for the OnComObjIndication Event to retrieve the actual comobj value
        /// </summary>
        public bool SendComObjReadRequest(int ObjNum)
        {
            // A read request carries no payload, just command and object number.
            byte[] tmp = new byte[2];
            tmp[MESSAGE_CMD_POS] = COMMOBJ_READREQUEST;
            tmp[MESSAGE_OBJNUM_POS] = (byte)(ObjNum & 0xFF);
            return SendMsg(tmp);
        }

        /// <summary>
        /// The reply is handled in OnReceiveMsg as COMMOBJ_VALUEREADRESPONSE and delivered through
        /// OnComObjValueReadResponse with the value bytes.
        /// </summary>
        public bool SendComObjValueReadRequest(int ObjNum)
        {
            byte[] tmp = new byte[2];
            tmp[MESSAGE_CMD_POS] = COMMOBJ_VALUEREADREQUEST;
            tmp[MESSAGE_OBJNUM_POS] = (byte)(ObjNum & 0xFF);
            return SendMsg(tmp);
        }

        public bool SendComObjSetRamFlags(int ObjNum, byte ramflags)
        {
            // Three bytes: command, object number, then the flag byte unchanged.
            byte[] tmp = new byte[3];
            tmp[MESSAGE_CMD_POS] = COMMOBJ_SETRAMFLAGS;
            tmp[MESSAGE_OBJNUM_POS] = (byte)(ObjNum & 0xFF);
            tmp[2] = ramflags;
            return SendMsg(tmp);
        }

        /// <summary>
        /// The reply raises OnComObjGetTypeResponse with the type byte taken from index 2 of the
        /// response.
        /// </summary>
        public bool SendComObjGetType(int ObjNum)
        {
            byte[] tmp = new byte[2];
            tmp[MESSAGE_CMD_POS] = COMMOBJ_GETTYPE;
            tmp[MESSAGE_OBJNUM_POS] = (byte)(ObjNum & 0xFF);
            return SendMsg(tmp);
        }

        /// <summary>
        /// Called with each received message; the confirm, RAM-flag and type cases read their
        /// result from index 2, while the indication and value cases pass on everything after the
        /// header.
        /// </summary>
        protected override void OnReceiveMsg(byte[] msg)
        {
            switch (msg[MESSAGE_CMD_POS])
            {
                //Indication
                case COMMOBJ_INDICATION:
                    // Events are raised only when a handler is attached; otherwise the message is
                    // dropped without copying.
                    if (OnComObjIndication != null)
                    {
                        // Payload is the message minus its two header bytes; a 5-byte message
                        // yields the 3 bytes from index 2 onward.
                        byte[] tmp = new byte[msg.Length - 2];
                        Array.Copy(msg, 2, tmp, 0, tmp.Length);
                        OnComObjIndication(msg[MESSAGE_OBJNUM_POS], tmp);
                    }
                    break;

                //Write Confirm
                case COMMOBJ_WRITECONFIRM:
                    if (OnComObjWriteConfirm != null)
                    {
                        // Success only when the status byte is exactly 0x01; any other value
                        // reports false.
                        bool confirm = (msg[2] == 0x01);
                        OnComObjWriteConfirm(msg[MESSAGE_OBJNUM_POS], confirm);
                    }
                    break;

                //Read Confirm
                case COMMOBJ_READCONFIRM:
                    if (OnComObjReadConfirm != null)
                    {
                        // Same status rule as the write confirm: only 0x01 counts as success.
                        bool confirm = (msg[2] == 0x01);
                        OnComObjReadConfirm(msg[MESSAGE_OBJNUM_POS], confirm);
                    }
                    break;

                //Value Response
                case COMMOBJ_VALUEREADRESPONSE:
                    if(OnComObjValueReadResponse!=null)
                    {
                          // Same header-stripping copy as the indication case.
                          byte[] tmp = new byte[msg.Length - 2];
                        Array.Copy(msg, 2, tmp, 0, tmp.Length);
                        OnComObjValueReadResponse(msg[MESSAGE_OBJNUM_POS],tmp);
                    }
                    break;

                //Set RAM flag response
                case COMMOBJ_SETRAMFLAGSRESPONSE:
                    if (OnComObjSetRamFlagsResponse != null)
                    {
                        // The raw response byte is passed on uninterpreted.
                        OnComObjSetRamFlagsResponse(msg[MESSAGE_OBJNUM_POS], msg[2]);
                    }
                    break;


                //Comobj Type response
                case COMMOBJ_GETTYPERESPONSE:
                    if (OnComObjGetTypeResponse != null)
                    {
                        // The type byte is forwarded as received, with no mapping.
                        OnComObjGetTypeResponse(msg[MESSAGE_OBJNUM_POS], msg[2]);
                    }
                    break;

                // Any other command byte, including the request codes, raises no event.
                default:
                    break;
            }
        }
    }
}
