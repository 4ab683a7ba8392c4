using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;

namespace BIM_M_13x_SerialCom
{
    /// <summary>
    /// This is the low level driver interfacing BIM-M-132 Module 
    /// Hardware protocol software is implemented
    /// </summary>
    public abstract class BIM_M_13x_SerialCom_LowLevel
    {
        #region private members for serial communication with module
        /// <summary>
        /// A frame on the wire is [length, sequence counter, command, payload..., checksum], and
        /// the length counts every byte of the frame. Each received frame is answered by a single
        /// ACK or NACK byte outside any frame. Derived classes see only the command and payload.
        /// </summary>
        private SerialPort m_sp;
        private byte[] m_rbuff = new byte[ RBUFFER_SIZE ];  // serial receiving buffer
        private const int RBUFFER_SIZE = 128;               // length of serial receiving buffer
        private const int ACK_TIMEOUT = 100;                // Acknowledge Timeout is 100ms
        private const int ACK_TIMEOUT_SHORT = 30;           // Acknowledge Timeout during receiving message is 30ms
        private const int RECEIVE_TIMEOUT = 30;             // Serial port read timeout is 30ms
        private const byte ACK = 0xC3;                // Acknowledge
        private const byte NACK = 0xCC;               // Negative Acknowledge
        /// <summary>
        /// Length bytes never exceed 0x1F, so a buffered byte at index 0 with either top bit set
        /// can only be an ACK or NACK.
        /// </summary>
        private const byte ACK_MASK = 0xC0;           // Byte[0] mask ack bytes
        private const byte NOTHING = 0x00;            // No ACK/NACK to send
        private const byte RESET = 0x33;              // Reset of the Hardware protocol
        private const int MAX_MESSAGE_LENGTH = 22;          // max length of message
        private const int MIN_MESSAGE_LENGTH = 4;           // min length of message (length, sequence counter, command, checksum)
        /// <summary>
        /// The limit counts the message currently awaiting its ACK.
        /// </summary>
        private const int MAX_TRANSMIT_MESSAGES = 3;        // max count of transmit messages in the queue
        private const int MESSAGE_LENGTH_POS = 0;           // position of the length byte in a message
        private const int MESSAGE_SEQUCOUNT_POS = 1;        // position of the sequence counter in a message
        private const int MESSAGE_CMD_POS = 2;              // position of the command byte in a message
        #endregion

        #region private members for managing the protocol
        private byte m_send_ack_nack;                       // ACK/NACK to send to the other device (returns)
        private byte m_ack_nack_received;                   // ACK/NACK received from the other device (returns)
        private byte m_rcvSeqCounter;                       // message sequence counter of received messages
        /// <summary>
        /// Both counters are bytes and wrap from 255 to 0.
        /// </summary>
        private byte m_trmSeqCounter;                       // message sequence counter of transmitted messages
        private bool m_tm_expired;                          // timeout for acknowledge expired
        /// <summary>
        /// This is set while a frame is only partly received. A read timeout in that state drops
        /// the partial frame and answers NACK.
        /// </summary>
        private bool m_start_receiving;                     // needed for error recognition while communication between the devices is inaccurate

        private enum BIM_M_13x_SerialCom_LowLevel_ResetState
        {
            idle,
            reset_req,
            reset_conf
        }
        /// <summary>
        /// reset_req asks the transmitter to send a RESET when it is next idle. reset_conf means
        /// the RESET is awaiting its ACK.
        /// </summary>
        private BIM_M_13x_SerialCom_LowLevel_ResetState m_reset;

        private enum BIM_M_13x_SerialCom_LowLevel_TRM_States
        {
            idle,
            wait_for_ack,
        }
        private BIM_M_13x_SerialCom_LowLevel_TRM_States m_trmstate;

        public enum BIM_M_13x_SerialCom_LowLevel_System
        {
            windows,
            linux
        }

        /// <summary>
        /// This is both the number of valid bytes in m_rbuff and the index where the next read
        /// appends.
        /// </summary>
        private int m_writepointer;

        private Thread m_transmitthread;
        private Thread m_receiverthread;
        private Thread m_receiverworkingthread;
        private Thread m_errorthread;
        private Thread m_timeoutthread;
        private int m_timeout_interval;
        /// <summary>
        /// This is true whenever no connection is active. All threads poll it, and SendMsg refuses
        /// while it is set.
        /// </summary>
        private bool m_ExitNow;
        #endregion

        #region private members for synchronizing threads
        private Queue<byte[]> m_rqueue;                     // receiver queue for messages
        private Queue<byte[]> m_tqueue;                     // transmit queue for messages
        private Mutex m_mut_trm, m_mut_rcv;                 // mutexes for queues
        private AutoResetEvent m_are_trm, m_are_rcv;        // events for signaling new messages
        private AutoResetEvent m_are_timeout_start;        // events for signaling new messages
        private AutoResetEvent m_are_timeout_stop;        // events for signaling new messages
        /// <summary>
        /// The timeout thread sets this whenever it is not timing, so a new interval is armed only
        /// after the old one has ended.
        /// </summary>
        private AutoResetEvent m_are_timeout_is_stopped;        // events for signaling new messages
        #endregion

        private byte[] m_singlebyte = new byte[ 1 ];        // used for sending bytes without ACKNOWLEDGE like the reset command

        #region delegate and events to indicate comm. errors
        public delegate void OnReceiveError();              // delegate for event
        public event OnReceiveError ErrorHandler;
        #endregion

        #region protected functions, events, constructors
        /// <summary>
        /// OnReceiveMsg triggers new arriving message from module
        /// </summary>
        /// <param name="msg">received message</param>
        protected abstract void OnReceiveMsg(byte[] msg);
        #endregion

        #region public functions, events, constructors
        /// <summary>
        /// Constructs receiver and transmitter object
        /// </summary>
        public BIM_M_13x_SerialCom_LowLevel()
        {
            // construct serial port object
            m_sp = new SerialPort();
            // The port runs at 19200 baud with 8 data bits, even parity, one stop bit and no
            // handshake; the module must use the same settings.
            m_sp.BaudRate = 19200;
            m_sp.DataBits = 8;
            m_sp.StopBits = StopBits.One;
            m_sp.Parity = Parity.Even;
            m_sp.Handshake = Handshake.None;
            // A read that gets no data for 30 ms throws TimeoutException, which ReceiverThread
            // uses to detect a gap inside a frame.
            m_sp.ReadTimeout = RECEIVE_TIMEOUT;

            // construct queues
            m_rqueue = new Queue<byte[] >();
            m_tqueue = new Queue<byte[] >( );

            m_mut_trm = new Mutex();
            m_mut_rcv = new Mutex();
            m_are_trm = new AutoResetEvent( false );
            m_are_rcv = new AutoResetEvent( false );
            m_are_timeout_start = new AutoResetEvent(false);
            m_are_timeout_stop = new AutoResetEvent(false);
            m_are_timeout_is_stopped = new AutoResetEvent(false);

            // The object starts stopped, so Disconnect before any Connect leaves threads alone and
            // SendMsg refuses.
            m_ExitNow = true;
        }

        /// <summary>
        /// Connect to module
        /// </summary>
        /// <param name="ComPort">serial port number to which the module is connected, e.g. 1 for COM1 or ttyS1, 2 for COM2 or ttyS2, etc.</param>
        /// <param name="sys">actual system - windows or linux</param>
        public void Connect( int ComPort, BIM_M_13x_SerialCom_LowLevel_System sys )
        {
            // Any earlier session is stopped first, so Connect may be called repeatedly.
            Disconnect();

            switch( sys )
            {
                case BIM_M_13x_SerialCom_LowLevel_System.windows:
                    m_sp.PortName = "COM" + ComPort.ToString();
                    break;

                case BIM_M_13x_SerialCom_LowLevel_System.linux:
                    m_sp.PortName = "/dev/ttyS" + ComPort.ToString();
                    break;

                default:
                    throw new Exception( "Unknown system!" );
            }
            
            m_send_ack_nack = NOTHING;
            m_ack_nack_received = NOTHING;
            m_tm_expired = false;
            m_start_receiving = false;
            m_reset = BIM_M_13x_SerialCom_LowLevel_ResetState.idle;
            
            m_writepointer = 0;

            m_rcvSeqCounter = 0;
            m_trmSeqCounter = 0;

            m_rqueue.Clear( );
            m_tqueue.Clear( );

            // If Open throws, m_ExitNow is still true, so the object stays disconnected and the
            // exception goes to the caller.
            m_sp.Open( );

            // This is cleared only once the port is open and before the threads start, since every
            // thread loop ends as soon as it sees the flag true.
            m_ExitNow = false;

            // Disconnect sets these events to wake threads. Clearing them keeps stale signals from
            // the last session away from the new threads.
            m_are_rcv.Reset( );
            m_are_trm.Reset( );
            m_are_timeout_start.Reset();
            m_are_timeout_stop.Reset();

            m_trmstate = BIM_M_13x_SerialCom_LowLevel_TRM_States.idle;

            m_transmitthread = new Thread( TransmitThread );
            m_receiverthread = new Thread( ReceiverThread );
            m_receiverworkingthread = new Thread( ReceiverWorkingThread );
            m_timeoutthread = new Thread( TimeoutThread );

            m_transmitthread.Start();
            m_receiverthread.Start();
            m_receiverworkingthread.Start();
            m_timeoutthread.Start();
        }

        /// <summary>
        /// Disconnect threads and close serial port.
        /// </summary>
        public void Disconnect()
        {
            // if ExitNow variable is already true the exit procedure started already somewhere else
            if (m_ExitNow == false)
            {
                // The flag is set before the events, so every woken thread sees it and leaves its
                // loop.
                m_ExitNow = true;
                
                // make sure threads exit
                m_are_rcv.Set();
                m_are_trm.Set();
                m_are_timeout_start.Set();
                m_are_timeout_stop.Set();

                // Each thread gets 250 ms to exit and is aborted otherwise, so Disconnect can take
                // about one second.
                if( m_transmitthread != null )
                {
                    if( !m_transmitthread.Join( 250 ) )
                        m_transmitthread.Abort( );
                }
                if( m_receiverworkingthread != null )
                {
                    if( !m_receiverworkingthread.Join( 250 ) )
                        m_receiverworkingthread.Abort( );
                }
                if( m_receiverthread != null )
                {
                    if( !m_receiverthread.Join( 250 ) )
                        m_receiverthread.Abort( );
                }
                if (m_timeoutthread != null)
                {
                    if (!m_timeoutthread.Join(250))
                        m_timeoutthread.Abort();
                }
            }

            // The port is closed only after the threads are stopped. A second Disconnect finds the
            // flag set and the port closed, and does nothing.
            if (m_sp.IsOpen)
                m_sp.Close();
        }
        #endregion

        #region protected functions
        /// <summary>
        /// Send a message to module; automated protocol functions are executed here.
        /// </summary>
        /// <param name="msg">array containing the new message</param>
        protected bool SendMsg(byte[] msg)
        {
            bool success;

            // The three extra bytes reserve the length and counter in front and the checksum at
            // the end; TransmitThread fills them in. For example, a 3-byte group read request
            // becomes [len, seq, 0xB5, high, low, cs], 6 bytes.
            byte[] newmsg = new byte[msg.Length + 3];
            Array.Copy(msg, 0, newmsg, MESSAGE_CMD_POS, msg.Length);

            if (!m_ExitNow)
            {
                m_mut_trm.WaitOne();

                // At three queued messages the call fails. True only means the message was queued;
                // the module's ACK is never reported to the caller.
                if (m_tqueue.Count < MAX_TRANSMIT_MESSAGES)
                {
                    m_tqueue.Enqueue(newmsg);
                    // Several Sets before the thread wakes collapse into one wake-up. That is
                    // enough because the transmitter re-signals itself after each acknowledged
                    // frame.
                    m_are_trm.Set();    // activate transmitting thread to realize new situation
                    success = true;
                }
                else
                    success = false;

                m_mut_trm.ReleaseMutex();
            }
            else
            {
                success = false;
            }

            return success;
        }
        #endregion
        #region private functions

        /// <summary>
        /// Reads from serial port.
        /// Checksums are calculated, new messages are detected and ACK/NACK are returned.
        /// New messages are saved to queue and event m_are_rcv is set, to start processing
        /// the new messages.
        /// </summary>
        private void ReceiverThread( )
        {
            while (!m_ExitNow)
            {
                try
                {
                    // Read appends after the bytes already buffered and uses only the space left
                    // in the 128-byte buffer.
                    if( m_sp.IsOpen )
                    {
                        // read from serial port
                        m_writepointer += m_sp.Read( m_rbuff, m_writepointer, m_rbuff.Length - m_writepointer );
                    }
                    else
                    {
                        CommunicationError( );
                        return;
                    }
                }
                catch( TimeoutException )
                {
                    // A 30 ms gap in the middle of a frame ends it: the partial bytes are dropped
                    // and a NACK asks the peer to resend. A gap with no partial frame pending is
                    // ignored, and the buffered bytes are processed as usual.
                    if( m_start_receiving )
                    {
                        m_start_receiving = false;
                        
                        m_writepointer = 0;

                        // send a direct negative acknowledge to other device
                        m_send_ack_nack = NACK;
                        m_are_trm.Set( );
                        continue;
                    }
                }

                // Disconnect may have been requested while Read was blocked.
                if( m_ExitNow )
                    return;

                // check if first byte is not an ack or nack or nothing
                while( ( ( m_rbuff[ 0 ] & ACK_MASK ) > 0 ) && ( m_writepointer > 0 ) )
                {
                    // Only the last of several leading ACK or NACK bytes is kept. Each removal
                    // shifts the rest of the buffer one place left.
                    m_ack_nack_received = m_rbuff[ 0 ];

                    // remove ack or nack from message
                    Array.Copy( m_rbuff, 1, m_rbuff, 0, m_writepointer - 1 );
                    m_writepointer--;
                    m_are_trm.Set( );
                }
                // is there a message?
                if( m_writepointer > 0 )
                {
                    CheckForMessage( );
                }
            }
        }

        /// <summary>
        /// This thread is started directly after opening the port and processes incoming messages.
        /// It waits for the event m_are_rcv to be set, which means that new messages have been arrived.
        /// </summary>
        private void ReceiverWorkingThread()
        {
            while (true)
            {
                m_mut_rcv.WaitOne();
                // The mutex is released while waiting. The count is re-checked after each wake-up
                // because one event signal can stand for several queued messages.
                while (!m_ExitNow && m_rqueue.Count == 0)
                {
                    m_mut_rcv.ReleaseMutex();
                    m_are_rcv.WaitOne();
                    m_mut_rcv.WaitOne();
                }

                if (m_ExitNow)
                {
                    m_mut_rcv.ReleaseMutex();
                    break;
                }

                byte[] b = m_rqueue.Dequeue();
                m_mut_rcv.ReleaseMutex();

                // The handler runs outside the lock. A slow subscriber delays later messages but
                // never stops the receiver thread from queuing new ones.
                OnReceiveMsg(b);
            }
        }

        /// <summary>
        /// This thread is started directly after opening the port and processes messages to transmit.
        /// It is activated by the event m_are_trm. After new message has been arrived or after the ACK received
        /// or if something went wrong.
        /// </summary>
        private void TransmitThread()
        {
            while (true)
            {
                m_are_trm.WaitOne();
                if (m_ExitNow)
                    break;

                // send ack or nack?
                if (m_send_ack_nack != NOTHING)
                {
                    // An owed ACK or NACK is written before any frame, so the peer's
                    // acknowledgement is not held back behind a full outgoing frame.
                    if (WriteByte(m_send_ack_nack) == false)
                        break;
                    else
                        m_send_ack_nack = NOTHING;
                }

                // then work with transmission
                switch (m_trmstate)
                {
                    case BIM_M_13x_SerialCom_LowLevel_TRM_States.idle:
                        {
                            m_mut_trm.WaitOne();
                            int l_queue_size = m_tqueue.Count;
                            m_mut_trm.ReleaseMutex();

                            // A pending reset takes priority over queued messages. Its frame
                            // always carries counter 0 and is never taken from the queue.
                            if (m_reset != BIM_M_13x_SerialCom_LowLevel_ResetState.idle)
                            {
                                // if a reset is required

                                byte[] l_msg = { MIN_MESSAGE_LENGTH, 0, RESET, 0 };
                                // For the RESET frame the checksum is 0xA5 + 4 + 0 + 0x33 = 0xDC.
                                AddChecksum(ref l_msg);
                                m_reset = BIM_M_13x_SerialCom_LowLevel_ResetState.reset_conf;

                                // This is cleared right before writing, so an ACK that arrived
                                // earlier is not taken as the answer to this frame.
                                m_ack_nack_received = NOTHING;

                                if (m_sp.IsOpen)
                                    m_sp.Write(l_msg, 0, l_msg.Length);
                                else
                                {
                                    CommunicationError();
                                    return;
                                }

                                m_trmstate = BIM_M_13x_SerialCom_LowLevel_TRM_States.wait_for_ack;
                                StartTimeoutTimer(ACK_TIMEOUT);
                            }
                            else if (l_queue_size > 0)
                            {
                                // check if there are messages in the queue
                                m_mut_trm.WaitOne();
                                // Peek, not Dequeue, is used here. The message stays at the head
                                // until it is ACKed, so a NACK or a timeout sends the same array
                                // again.
                                byte[] l_msg = m_tqueue.Peek();
                                m_mut_trm.ReleaseMutex();

                                if (m_sp.IsOpen)
                                {
                                    // set length and sequence counter of the message to transmit
                                    l_msg[MESSAGE_LENGTH_POS] = (byte)(l_msg.Length & 0x1F);
                                    l_msg[MESSAGE_SEQUCOUNT_POS] = m_trmSeqCounter;

                                    // The checksum fills the last byte. For example, [6, 1, 0xB5,
                                    // 0x12, 0x34, cs] gets cs = (0xA5 + 6 + 1 + 0xB5 + 0x12 +
                                    // 0x34) & 0xFF = 0xA7.
                                    AddChecksum( ref l_msg );

                                    m_ack_nack_received = NOTHING;

                                    // send message
                                    m_sp.Write(l_msg, 0, l_msg.Length);
                                    m_trmstate = BIM_M_13x_SerialCom_LowLevel_TRM_States.wait_for_ack;
                                    StartTimeoutTimer(ACK_TIMEOUT);
                                }
                                else
                                {
                                    // Without an open port the whole queue is dropped and the
                                    // thread ends. Only a new Connect starts it again.
                                    m_mut_trm.WaitOne();
                                    m_tqueue.Clear();
                                    m_mut_trm.ReleaseMutex();

                                    m_trmstate = BIM_M_13x_SerialCom_LowLevel_TRM_States.idle;
                                    CommunicationError();
                                    return;
                                }
                            }
                        }
                        break;

                    case BIM_M_13x_SerialCom_LowLevel_TRM_States.wait_for_ack:
                        {
                            // wait for acknowledge
                            if (m_ack_nack_received != NOTHING)
                            {
                                StopTimeoutTimer();

                                // Only an ACK advances anything. Either the RESET is confirmed and
                                // incoming counting restarts at 0, or the acknowledged message
                                // leaves the queue; in both cases the outgoing counter then
                                // advances by one. After a NACK nothing changes, so the same frame
                                // is resent on the next pass.
                                if (m_ack_nack_received == ACK)
                                {
                                    if( m_reset == BIM_M_13x_SerialCom_LowLevel_ResetState.reset_conf )
                                    {
                                        m_reset = BIM_M_13x_SerialCom_LowLevel_ResetState.idle;
                                        m_rcvSeqCounter = 0;
                                    }
                                    else
                                    {
                                        m_mut_trm.WaitOne();
                                        m_tqueue.Dequeue();
                                        m_mut_trm.ReleaseMutex();
                                    }
                                    
                                    // toggle message sequence counter
                                    m_trmSeqCounter++;
                                }

                                m_ack_nack_received = NOTHING;
                                m_trmstate = BIM_M_13x_SerialCom_LowLevel_TRM_States.idle;
                                // The thread re-signals itself, so the next queued message, or the
                                // resend after a NACK, goes out without waiting for a new event.
                                m_are_trm.Set();
                            }
                            else if (m_tm_expired)
                            {
                                // The timeout expired without an answer. The state returns to idle
                                // and is signalled, so the head message, or the RESET, is written
                                // again.
                                m_trmstate = BIM_M_13x_SerialCom_LowLevel_TRM_States.idle;
                                m_are_trm.Set();
                                continue;
                            }
                        }
                        break;
                }
            }
        }

        private void TimeoutThread()
        {
            while (!m_ExitNow)
            {
                // The thread marks itself idle before blocking. This releases a StartTimeoutTimer
                // call that is waiting for the previous interval to end.
                m_are_timeout_is_stopped.Set();
                
                // wait for next timer start command
                m_are_timeout_start.WaitOne();

                if (m_ExitNow)
                    return;
                
                m_are_timeout_is_stopped.Reset();

                // This returns false only when the whole interval passes without StopTimeoutTimer
                // or StartTimeoutTimer setting the stop event.
                if (!m_are_timeout_stop.WaitOne(m_timeout_interval, false))
                {
                    // Timeout expired
                    m_tm_expired = true;
                    m_are_trm.Set();
                }
            }
        }

        private void StartTimeoutTimer(int interval)
        {
            // This ends any running interval and waits until the timeout thread is back at its
            // idle point. Only then are the interval and flag changed, so an old wait cannot mark
            // the new frame as expired.
            m_are_timeout_stop.Set();
            m_are_timeout_is_stopped.WaitOne();
            // now timeout thread should be stopped, so start with new timeout interval
            
            m_timeout_interval = interval;
            m_tm_expired = false;
            // When the timeout thread was already idle, the stop event is still set from the call
            // above. Without this Reset the new wait would end at once and no timeout would ever
            // fire.
            m_are_timeout_stop.Reset();
            m_are_timeout_start.Set();
        }

        private void StopTimeoutTimer()
        {
            // m_tm_expired is left as it is; StartTimeoutTimer clears it before the next interval.
            m_are_timeout_stop.Set();
        }
        
        /// <summary>
        /// Look, how many byte are valid in receiver buffer. Check Checsum and if it is
        /// okay return an acknowledge and copy the message to the message queue.
        /// </summary>
        private void CheckForMessage()
        {
            // calc message to long?
            if (m_writepointer > MAX_MESSAGE_LENGTH + 1)
            {
                // send error message and reset
                m_send_ack_nack = NACK;
                // More than 23 buffered bytes cannot begin with a valid frame. The buffer and the
                // driver's pending input are dropped, and a NACK is sent.
                m_sp.DiscardInBuffer();
                m_writepointer = 0;
                m_are_trm.Set();
                return;
            }

            if ((m_writepointer > 0))
            {
                // A length below 4 cannot hold length, counter, command and checksum, so the whole
                // buffer is dropped with a NACK.
                if (m_rbuff[MESSAGE_LENGTH_POS] < MIN_MESSAGE_LENGTH)
                {
                    // invalid length byte
                    // send negative acknowledge and reset serial port
                    m_send_ack_nack = NACK;
                    m_writepointer = 0;
                }
                else if (m_writepointer >= m_rbuff[MESSAGE_LENGTH_POS])
                {
                    // message complete
                    if (CheckChecksum(m_rbuff, 0, m_rbuff[MESSAGE_LENGTH_POS]))
                    {
                        // checksum is correct
                        if (m_rbuff[MESSAGE_CMD_POS] == RESET)
                        {
                            // reset recognized
                            m_send_ack_nack = ACK;
                            m_rcvSeqCounter++;
                            // A received RESET is ACKed, the incoming counter steps past it, and
                            // outgoing numbering restarts at 0. If a frame of ours is awaiting its
                            // ACK, that wait is cut to 30 ms, so the frame is resent soon with
                            // counter 0.
                            m_trmSeqCounter = 0;

                            // if acknowledge is sent before transmission has finished do not reduce timeout time
                            if (m_trmstate == BIM_M_13x_SerialCom_LowLevel_TRM_States.wait_for_ack)
                                StartTimeoutTimer(ACK_TIMEOUT_SHORT);
                        }
                        else if (m_rbuff[MESSAGE_SEQUCOUNT_POS] == m_rcvSeqCounter)
                        {
                            // get the message batches and save it to message queue
                            byte[] msg = new byte[m_rbuff[MESSAGE_LENGTH_POS] - 3];
                            // The copy skips length and counter and leaves out the checksum. A
                            // frame of length 8 yields 5 bytes, with the command first.
                            Array.Copy(m_rbuff, MESSAGE_CMD_POS, msg, 0, msg.Length);

                            m_mut_rcv.WaitOne();
                            m_rqueue.Enqueue(msg);
                            m_are_rcv.Set();
                            m_mut_rcv.ReleaseMutex();

                            // send acknowledge
                            m_send_ack_nack = ACK;
                            // An in-order frame is queued for the working thread, ACKed, and the
                            // expected counter advances, wrapping from 255 to 0. A repeat of the
                            // previous counter, compared as (byte)(counter - 1) so that 0 matches
                            // 255, is ACKed again without being queued twice.
                            m_rcvSeqCounter++;
                        }
                        else if( m_rbuff[ MESSAGE_SEQUCOUNT_POS ] == (byte)( m_rcvSeqCounter - 1 ) )
                        {
                            // send acknowledge, because message packet + ack/nack of the other device
                            // was transmitted corrupted and the other device wants us to resend it
                            m_send_ack_nack = ACK;
                        }
                        else if( m_reset == BIM_M_13x_SerialCom_LowLevel_ResetState.idle )
                        {
                            // this state means, that we are out of sync
                            // set reset to reset the communication protocol
                            m_reset = BIM_M_13x_SerialCom_LowLevel_ResetState.reset_req;
                        }

                        // detected message can now be removed from serial port buffer
                        m_start_receiving = false;
                        // The consumed frame is shifted out, and any bytes after it, such as the
                        // next frame or an ACK, move to the front. A frame with any other counter
                        // is dropped here without an ACK, and a reset is requested unless one is
                        // already running.
                        m_writepointer = RemoveMsg(m_rbuff[MESSAGE_LENGTH_POS], m_writepointer);
                    }
                    else
                    {
                        // checksum failed
                        // send negative acknowledge and reset serial port
                        m_send_ack_nack = NACK;
                        m_writepointer = 0;
                    }
                }
                else
                {
                    // The frame is incomplete: the bytes are kept, and the read-timeout gap check
                    // is armed.
                    m_start_receiving = true;
                }

                // The transmitter is woken on every path that reaches here, to send an owed ACK or
                // NACK or a requested reset.
                m_are_trm.Set();
            }
        }

        /// <summary>
        /// Removes a message from the serial port buffer
        /// </summary>
        /// <param name="start">position of start index of message</param>
        /// <param name="end">position of end index of message</param>
        /// <returns>new writepointer for serial port buffer</returns>
        private int RemoveMsg(int start, int end)
        {
            // This is called with the frame length and the buffered count. For example, 10 bytes
            // holding an 8-byte frame leave 2 bytes at index 0, and 2 is returned.
            Array.Copy(m_rbuff, start, m_rbuff, 0, end - start);
            return end - start;
        }

        /// <summary>
        /// Adds checksum to msg byte array. For simplification this functions does not handle
        /// adding ACK or NACK, because otherwise the added checksum were invalid. 
        /// </summary>
        /// <param name="msg">message byte array</param>
        private void AddChecksum(ref byte[] msg)
        {
            byte checkSum = 0xA5;


            for (int l_index = 0; l_index < msg.Length - 1; l_index++)
            {
                checkSum = (byte)((checkSum + msg[l_index]) & 0xFF);
            }

            msg[ msg.Length - 1 ] = checkSum;
        }

        /// <summary>
        /// Checks if checksum is correct.
        /// </summary>
        /// <param name="ba">byte array containing the received message</param>
        /// <param name="start">start position of received message</param>
        /// <param name="end">end position of received message</param>
        /// <returns>true if checksum indicates the message is valid</returns>
        private bool CheckChecksum(byte[] ba, int start, int end)
        {
            //function calculates checksum
            //return values:true= checksum match given cheksum
            //           false= checksum different with given checksum
            int i;
            byte local_sum = 0xA5;

            // Count Bytes 
            for (i = start; i < end - 1; i++)
            {
                local_sum += ba[i];
            }

            // After the loop, i is end - 1, the frame's checksum byte, so end must be the frame
            // length counted from start.
            if (local_sum != ba[i])
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Writes a byte to serial port.
        /// </summary>
        /// <param name="b">byte to write</param>
        private bool WriteByte(byte b)
        {
            m_singlebyte[0] = b;

            if (m_sp.IsOpen)
            {
                m_sp.Write(m_singlebyte, 0, 1);
                return true;
            }
            else
            {
                CommunicationError();
                return false;
            }
        }

        /// <summary>
        /// Indicates a communication error.
        /// </summary>
        private void CommunicationError()
        {
            // The error is raised on a fresh thread, so the failing protocol thread can return
            // without waiting for the handler, such as a message box.
            m_errorthread = new Thread(ErrorThread);
            m_errorthread.Start();
        }

        private void ErrorThread()
        {
            // Without a subscriber the error goes unreported.
            if (ErrorHandler != null)
                ErrorHandler();
        }
        #endregion
    }

    #region GrpAddr Class for Group Address support
    /// <summary>
    /// Messages passed to SendMsg and received from the base are laid out as [command, address
    /// high, address low, Less7Bit flag, data...]. The base class adds the length, counter and
    /// checksum.
    /// </summary>
    class BIM_M_13x_Serial_GrpAddr : BIM_M_13x_SerialCom_LowLevel
    {
        #region construction of messages
        #region files for group address support
        const byte GRPADDR_WRITE_REQUEST = 0xB1;      // this is a byte array containing a group address write request
        const byte GRPADDR_WRITE_CONFIRM = 0xB2;      // this is a byte array containing a group address write confirmation
        const byte GRPADDR_WRITE_INDICATION = 0xB3;   // this is a byte array containing a received group address write request
        const byte GRPADDR_READ_REQUEST = 0xB5;       // this is a byte array containing a group address read request
        const byte GRPADDR_READ_CONFIRM = 0xB6;       // this is a byte array containing a group address read confirmation
        const byte GRPADDR_READ_INDICATION = 0xB7;    // this is a byte array containing a received group address read request
        const byte GRPADDR_RESPONSE_REQUEST = 0xB9;   // this is a byte array containing a group address response request
        const byte GRPADDR_RESPONSE_CONFIRM = 0xBA;   // this is a byte array containing a group address response confirmation
        const byte GRPADDR_RESPONSE_INDICATION = 0xBB;// this is a byte array containing a received group address response request
        #endregion
        /// <summary>
        /// Positions count from the command byte, because the base strips the length and counter
        /// before OnReceiveMsg and adds them after SendMsg.
        /// </summary>
        const int MESSAGE_CMD_POS = 0;
        const int MESSAGE_GRPADDR_POS_HIGH = 1;
        const int MESSAGE_GRPADDR_POS_LOW = 2;
        const int MESSAGE_LESS7BIT_POS = 3;

        /// <summary>
        /// This function sends a group address write request to the module, data can be up to 18 bytes long.
        /// </summary>
        /// <param name="grpAddr">The group address</param>
        /// <param name="Less7Bit">0 means 16Bit data, 1 means one bit + 7 bit data</param>
        /// <param name="data">The data to send (max 18 bytes)</param>
        /// <returns>true, if message has been sent successfully</returns>
        public bool SendGrpAddrWriteRequest(UInt16 GrpAddr, bool Less7Bit, byte[] data)
        {
            // The message is four header bytes plus the data. For example, address 0x0801 with the
            // flag off and data {0x01} gives {0xB1, 0x08, 0x01, 0x00, 0x01}, which is sent as an
            // 8-byte frame.
            byte[] msg = new byte[data.Length + 4];
            msg[ MESSAGE_CMD_POS ] = GRPADDR_WRITE_REQUEST;
            msg[ MESSAGE_GRPADDR_POS_HIGH ] = (byte)( ( GrpAddr >> 8 ) & 0xFF );
            msg[ MESSAGE_GRPADDR_POS_LOW ] = (byte)( GrpAddr & 0xFF );
            if( Less7Bit )
                msg[ MESSAGE_LESS7BIT_POS ] = 1;
            else
                msg[ MESSAGE_LESS7BIT_POS ] = 0;
            Array.Copy(data, 0, msg, MESSAGE_LESS7BIT_POS + 1, data.Length);

            // send message
            return SendMsg( msg );
        }

        /// <summary>
        /// This function sends a group address read request to the module
        /// </summary>
        /// <param name="grpAddr">The group address</param>
        /// <returns>true, if message has been sent successfully</returns>
        public bool SendGrpAddrReadRequest(UInt16 GrpAddr)
        {
            // The flag position doubles as the length here: a read request carries only the
            // command and the address, three bytes.
            byte[] msg = new byte[MESSAGE_LESS7BIT_POS];
            msg[MESSAGE_CMD_POS] = GRPADDR_READ_REQUEST;
            msg[MESSAGE_GRPADDR_POS_HIGH] = (byte)((GrpAddr >> 8) & 0xFF);
            msg[MESSAGE_GRPADDR_POS_LOW] = (byte)(GrpAddr & 0xFF);

            return SendMsg( msg );
        }

        /// <summary>
        /// This function sends a group address response request to the module
        /// </summary>
        /// <param name="grpAddr">The group address</param>
        /// <param name="Less7Bit">0 means 16Bit data, 1 means one bit + 7 bit data</param>
        /// <param name="data">The data to send (max 18 bytes)</param>
        /// <returns>true, if message has been sent successfully</returns>
        public bool SendGrpAddrResponseRequest(UInt16 GrpAddr, bool Less7Bit, byte[] data)
        {
            byte[] msg = new byte[data.Length + 4];
            msg[MESSAGE_CMD_POS] = GRPADDR_RESPONSE_REQUEST;
            msg[MESSAGE_GRPADDR_POS_HIGH] = (byte)((GrpAddr >> 8) & 0xFF);
            msg[MESSAGE_GRPADDR_POS_LOW] = (byte)(GrpAddr & 0xFF);
            if( Less7Bit )
                msg[ MESSAGE_LESS7BIT_POS ] = 1;
            else
                msg[ MESSAGE_LESS7BIT_POS ] = 0;
            Array.Copy(data, 0, msg, MESSAGE_LESS7BIT_POS + 1, data.Length);

            // send message
            return SendMsg(msg);
        }
        #endregion


        #region handling messages
        /// <summary>
        /// this functions is called when a new message has arrived;
        /// it handles incomming messages
        /// </summary>
        /// <param name="msg">byte array containing the new message</param>
        protected override void OnReceiveMsg(byte[] msg)
        {
            // what message was it?
            switch (msg[MESSAGE_CMD_POS])
            {
                // Events run on the receiver working thread. Command bytes not listed here are
                // ignored.
                case GRPADDR_WRITE_CONFIRM:
                    // The length check ensures the flag byte exists; the data after it may be
                    // empty. Any nonzero flag byte is reported as true.
                    if (OnGrpAddrWriteConfirm != null && msg.Length > MESSAGE_LESS7BIT_POS)
                    {
                        byte[] data = new byte[msg.Length - MESSAGE_LESS7BIT_POS - 1];
                        Array.Copy(msg, MESSAGE_LESS7BIT_POS + 1, data, 0, data.Length);
                        // The address is rebuilt high byte first, so 0x08, 0x01 gives 0x0801.
                        OnGrpAddrWriteConfirm((UInt16)((msg[MESSAGE_GRPADDR_POS_HIGH] << 8) + msg[MESSAGE_GRPADDR_POS_LOW]), msg[MESSAGE_LESS7BIT_POS] == 0 ? false : true, data);
                    }
                    break;

                case GRPADDR_WRITE_INDICATION:
                    if (OnGrpAddrWriteIndication != null && msg.Length > MESSAGE_LESS7BIT_POS)
                    {
                        byte[] data = new byte[msg.Length - MESSAGE_LESS7BIT_POS - 1];
                        Array.Copy(msg, MESSAGE_LESS7BIT_POS + 1, data, 0, data.Length);
                        OnGrpAddrWriteIndication((UInt16)((msg[MESSAGE_GRPADDR_POS_HIGH] << 8) + msg[MESSAGE_GRPADDR_POS_LOW]), msg[MESSAGE_LESS7BIT_POS] == 0 ? false : true, data);
                    }
                    break;

                case GRPADDR_READ_CONFIRM:
                    // Read messages need only the two address bytes after the command.
                    if (OnGrpAddrReadConfirm != null && msg.Length > MESSAGE_GRPADDR_POS_LOW)
                    {
                        OnGrpAddrReadConfirm((UInt16)((msg[MESSAGE_GRPADDR_POS_HIGH] << 8) + msg[MESSAGE_GRPADDR_POS_LOW]));
                    }
                    break;

                case GRPADDR_READ_INDICATION:
                    if (OnGrpAddrReadIndication != null && msg.Length > MESSAGE_GRPADDR_POS_LOW)
                    {
                        OnGrpAddrReadIndication((UInt16)((msg[MESSAGE_GRPADDR_POS_HIGH] << 8) + msg[MESSAGE_GRPADDR_POS_LOW]));
                    }
                    break;

                case GRPADDR_RESPONSE_INDICATION:
                    if (OnGrpAddrResponseIndication != null && msg.Length > MESSAGE_LESS7BIT_POS)
                    {
                        byte[] data = new byte[msg.Length - MESSAGE_LESS7BIT_POS - 1];
                        Array.Copy(msg, MESSAGE_LESS7BIT_POS + 1, data, 0, data.Length);
                        OnGrpAddrResponseIndication((UInt16)((msg[MESSAGE_GRPADDR_POS_HIGH] << 8) + msg[MESSAGE_GRPADDR_POS_LOW]), msg[MESSAGE_LESS7BIT_POS] == 0 ? false : true, data);
                    }
                    break;

                case GRPADDR_RESPONSE_CONFIRM:
                    if (OnGrpAddrResponseConfirm != null && msg.Length > MESSAGE_LESS7BIT_POS)
                    {
                        byte[] data = new byte[msg.Length - MESSAGE_LESS7BIT_POS - 1];
                        Array.Copy(msg, MESSAGE_LESS7BIT_POS + 1, data, 0, data.Length);
                        OnGrpAddrResponseConfirm((UInt16)((msg[MESSAGE_GRPADDR_POS_HIGH] << 8) + msg[MESSAGE_GRPADDR_POS_LOW]), msg[MESSAGE_LESS7BIT_POS] == 0 ? false : true, data);
                    }
                    break;
            }
        }
        #endregion

        #region group address event handlers
        #region event to indicate reception of a group address write confirmation
        public delegate void OnGrpAddrWriteConfirmEventHandler(UInt16 GrpAddr,bool Less7Bit, byte[] data);    // delegate for event OnGrpAddrWriteConfirm
        public event OnGrpAddrWriteConfirmEventHandler OnGrpAddrWriteConfirm;
        #endregion
        #region event to indicate reception of a group address write indication
        public delegate void OnGrpAddrWriteIndicationEventHandler(UInt16 GrpAddr, bool Less7Bit, byte[] data);    // delegate for event OnGrpAddrWriteIndication
        public event OnGrpAddrWriteIndicationEventHandler OnGrpAddrWriteIndication;
        #endregion
        #region event to indicate reception of a group address read confirm
        public delegate void OnGrpAddrReadConfirmEventHandler(UInt16 GrpAddr);         // delegate for event OnGrpAddrReadConfirm
        public event OnGrpAddrReadConfirmEventHandler OnGrpAddrReadConfirm;
        #endregion
        #region event to indicate reception of a group address read indication
        public delegate void OnGrpAddrReadIndicationEventHandler(UInt16 GrpAddr);      // delegate for event OnGrpAddrReadIndication
        public event OnGrpAddrReadIndicationEventHandler OnGrpAddrReadIndication;
        #endregion
        #region event to indicate reception of a group address response indication
        public delegate void OnGrpAddrResponseIndicationEventHandler(UInt16 GrpAddr, bool Less7Bit, byte[] data);     // delegate for event OnGrpAddrResponseIndication
        public event OnGrpAddrResponseIndicationEventHandler OnGrpAddrResponseIndication;
        #endregion
        #region event to indicate reception of a group address response confirm
        public delegate void OnGrpAddrResponseConfirmEventHandler(UInt16 GrpAddr, bool Less7Bit, byte[] data);    // delegate for event OnGrpAddrResponseConfirm
        public event OnGrpAddrResponseConfirmEventHandler OnGrpAddrResponseConfirm;
        #endregion
        #endregion
    }
    #endregion
}
