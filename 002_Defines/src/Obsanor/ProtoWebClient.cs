/*
 * Sends protobuf requests to one HTTP endpoint one at a time and returns their responses on the
 * thread that polls Process. Request only queues work. Each Process call first hands finished
 * responses from doneQueue to the handler, then either checks the in-flight request for timeout or
 * starts the queue head as an asynchronous POST. The head stays in readyQueue while in flight and
 * leaves only when OnGetResponse moves it to doneQueue, so an Abort leaves it to be sent again. An
 * Auth response supplies the Suid and Hash for later requests, and an idle client queues an Alive
 * every five minutes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Obsanor
{
    public class ProtoWebClient
    {
        /// <summary>
        /// Keep-alive interval; aliveNextTime is the earliest moment the next Alive may be queued.
        /// </summary>
        TimeSpan aliveTimeSpan   = TimeSpan.FromMinutes(5);
        DateTime aliveNextTime   = System.DateTime.Now;
        public ProtoWebClient(string url, byte iRetryMax = 5, UInt32 iTimeOut = 30000)
        {
            URL                  = url;
            aliveNextTime        = System.DateTime.Now + aliveTimeSpan;
            RetryMax             = iRetryMax;
            TimeOut              = iTimeOut;

            startTime            = DateTime.Now;
        }

        static ProtoWebClient()
        {
            // Raises the process-wide ServicePointManager limit on concurrent connections per
            // host, once for the type.
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        // 주인님 얼라이브 처리
        public void CheckAndRequestAlive()
        {
            // No keep-alive while either of these instances exists, or before an Auth response has
            // set a positive Suid.
            if (SDrama._this != null || SPersonality._this != null)
                return;

            if (Suid <= 0)
                return;
            
            DateTime now = System.DateTime.Now;
            if (now < aliveNextTime)
                return;
             
            Request(new AliveReq());
            // The interval restarts from when the Alive was queued, not from when its response
            // arrives.
            aliveNextTime = now + aliveTimeSpan;
        }

        public byte        RetryMax               { get; set; }
        public uint        TimeOut                { get; set; }
        public uint        ElapsedTime
        {
            get
            {
                // Milliseconds since startTime, which resets when a request starts or is aborted;
                // Process compares this with TimeOut.
                return (uint)(DateTime.Now - startTime).TotalMilliseconds;
            }
        }

        public ProtoWebClientHandler Handler { get; set; }
        public string                URL    
        {
            get
            {
                return _uri.ToString();
            }

            set
            {
                _uri                            = new Uri(value);
            }
        }
        public Int64                 Suid     { get; set; }
        public UInt32                Hash     { get; set; }

        private DateTime             startTime        = System.DateTime.Now;
        /// <summary>
        /// Request currently on the wire; it is also the head of readyQueue until its response is
        /// handled.
        /// </summary>
        private ReqAndRes            currentRAR       = null;
        private Queue<ReqAndRes>     readyQueue       = new Queue<ReqAndRes>();
        private Queue<ReqAndRes>     doneQueue        = new Queue<ReqAndRes>();
        private Uri                  _uri            = null;
        /// <summary>
        /// Failures are collected here instead of raised: 404 web errors and serialization or
        /// decryption faults.
        /// </summary>
        public List<STError>        _listFail       = new List<STError>();
        public bool                 _bHandshaked    = true;
        private bool                _bShowTimeOutPopup = false;

        public void Request(Protocol protocol)
        {
            lock (readyQueue)
            {
                // The Suid is captured now, so requests queued before authentication carry the
                // earlier value.
                readyQueue.Enqueue(new ReqAndRes(Suid, protocol));
            }
        }

        public void Abort()
        {
            // Clearing the flag lets the timeout callback fire again for the next request;
            // aborting the web request ends its pending callback in a WebException, which
            // OnGetResponse catches.
            _bShowTimeOutPopup      = false;
            ReqAndRes rar           = currentRAR;
            currentRAR              = null;
            startTime               = System.DateTime.Now;

            if (rar != null)
                rar.WebRequest.Abort();
        }

        public void Reset()
        {
            // Unlike Abort, this also drops every pending request; responses already in doneQueue
            // are still delivered.
            Abort();
            lock (readyQueue)
            {
                readyQueue.Clear();
            }
        }

        public bool IsTimeOutIgnoreProtocol( Type type )
        {
            // Background requests whose timeout is handled silently instead of through
            // Handler.OnTimeOut.
            if( type == typeof(AliveReq) || type == typeof(RaidMissionNoticeReq))
            {
                return true;
            }
            return false;
        }

        public void Process()
        {
            lock (doneQueue)
            {
                try
                {
                    // Responses reach the handler here, on the thread calling Process, not on the
                    // network callback thread; a handler exception ends the loop and the remaining
                    // responses wait for the next call.
                    while (doneQueue.Count > 0)
                    {
                        ReqAndRes rar = doneQueue.Dequeue();
                        OnProcess(rar);
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError(e);
                }
            }

            lock (readyQueue)
            {
                if (currentRAR != null)
                {
                    // TimeOut is in milliseconds (30000 by default); the popup flag makes
                    // OnTimeOut fire once per stuck request.
                    if (ElapsedTime > TimeOut && _bShowTimeOutPopup == false && Handler != null)
                    {
                        if( IsTimeOutIgnoreProtocol(currentRAR.Req.Protocol.GetType()) == true )
                        {
                            if( readyQueue.Count > 0 )
                            {
                                // Peek returns the queue head, which is normally currentRAR
                                // itself, so a matching type dequeues the timed-out request and
                                // Abort lets the next Process call send the following one.
                                ReqAndRes reg = readyQueue.Peek();
                                if( reg != null )
                                {
                                    // reading and writing is very short moment
                                    // GetRequestStream or GetResponse
                                    if( currentRAR.Req.Protocol.GetType() == reg.Req.Protocol.GetType() )
                                    {
                                        readyQueue.Dequeue();
                                        Abort();
                                    }
                                    else
                                    {
                                        // Otherwise the whole pending queue is dropped along with
                                        // the stuck request.
                                        Reset();
                                    }
                                }
                            }
                        }
                        else
                        {
                            _bShowTimeOutPopup = true;
                            Handler.OnTimeOut();
                        }
                    }
                }
                else
                {
                    if (readyQueue.Count <= 0)
                    {
                        CheckAndRequestAlive();
                    }
                    else
                    {
                        try
                        {
                            // Peek, not Dequeue: the request stays queued until its response
                            // arrives, which is what lets an aborted request be resent.
                            currentRAR          = readyQueue.Peek();

                            HttpWebRequest hwr  = (HttpWebRequest)HttpWebRequest.Create(_uri);
                            hwr.Method          = "POST";
                            hwr.ContentType     = "application/octet-stream";
                            startTime           = System.DateTime.Now;

                            currentRAR.WebRequest = hwr;
                            hwr.BeginGetRequestStream(new AsyncCallback(OnGetRequestStream), currentRAR);
                        }
                        catch (Exception e)
                        {
                            UnityEngine.Debug.LogError(e);
                        }
                    }
                }
            }
        }

        void OnGetRequestStream(IAsyncResult ar)
        {
            ReqAndRes rar = (ReqAndRes)ar.AsyncState;
            Stream stream = null;
            try
            {
                // Request body layout: a one-byte encryption flag, the four-byte Hash from
                // BinaryWriter, then the protobuf ProtocolReq.
                using (stream = rar.WebRequest.EndGetRequestStream(ar))
                {
                    using (BinaryWriter bw = new BinaryWriter(stream))
                    {
                        bw.Write(rar.Encrypted);
                        bw.Write(Hash);
                        Proto.Serializer.Serialize(stream, rar.Req);
                    }
                }
                rar.WebRequest.BeginGetResponse(new AsyncCallback(OnGetResponse), rar);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
        }

        void OnGetResponse(IAsyncResult ar)
        {
            ReqAndRes rar = (ReqAndRes)ar.AsyncState;
            Stream stream = null;
            try
            {
                using (WebResponse wr = rar.WebRequest.EndGetResponse(ar))
                {
                    // A zero-length body counts as a failure: the queue is reset and the handler
                    // gets error code -1.
                    int len = (int)wr.ContentLength;
                    if (len == 0)
                    {
                        Reset();

                        if (Handler != null)
                        {
                            Handler.OnError(-1, rar.Req.Protocol.ProtocolID);
                        }

                        return;
                    }

                    byte[] buffer = new byte[len];

                    stream      = wr.GetResponseStream();
                    int count   = 0;
                    // Polls every 5 ms while the stream is missing or seekable, stopping after 31
                    // polls (about 155 ms) and then reading whatever stream it has.
                    while (stream == null || stream.CanSeek)
                    {
                        ++count;
                        System.Threading.Thread.Sleep(5);
                        if( stream == null )
                        {
                            stream = wr.GetResponseStream();
                        }

                        if( count > 30 )
                        {
                            break;
                        }
                    }

                    int bytesRead = 0;
                    // Read may return fewer bytes than asked, so this loops until the body is full
                    // or the stream ends; a short body throws below.
                    while (true)
                    {
                        int read = stream.Read(buffer, bytesRead, len - bytesRead);
                        if (read <= 0)
                            break;

                        bytesRead += read;
                        if (bytesRead >= len)
                            break;
                    }

                    if (bytesRead != len)
                        throw new Exception("Received Data Length is Wrong");

                    using(MemoryStream ms = new MemoryStream(buffer))
                    {
                        using(BinaryReader br = new BinaryReader(ms))
                        {
                            // The response carries a one-byte prefix before the protobuf
                            // ProtocolRes, and it is skipped unread.
                            br.ReadByte();  // read dummy
                            rar.Res = (ProtocolRes)Proto.Serializer.Deserialize(ms, null, typeof(ProtocolRes));
                        }
                    }

                    if(rar.Res == null)
                    {
                        Reset();

                        if (Handler != null)
                        {
                            Handler.OnError(-2, rar.Req.Protocol.ProtocolID);
                        }

                        return;
                    }

                    // Dequeuing the head, queuing the result and clearing currentRAR under
                    // readyQueue's lock keeps Process from treating a finished request as still in
                    // flight.
                    lock (readyQueue)
                    {
                        readyQueue.Dequeue();
                        lock (doneQueue)
                        {
                            doneQueue.Enqueue(rar);
                        }
                        currentRAR = null;
                    }
                }
            }
            catch(WebException e)
            {
                string errorMsg = e.ToString();
                // Only errors whose text contains 404 are kept in _listFail, and others are just
                // logged. Either way the request stays at the queue head with currentRAR set, so
                // Process keeps timing it.
                if (errorMsg.Contains("404"))
                {
                    _listFail.Add(new STError(E_ERROR_TYPE.ERROR, "OnGetResponse:\n" + e.ToString()));
                }
                else
                {
                    UnityEngine.Debug.LogError("OnGetResponse:\n" + e);
                }
                
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
            finally
            {
                if(stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        void Retry()
        {
            // Retry counts live on the request itself. With RetryMax 5, counts 1 to 4 report
            // OnRetry and leave the request queued for resending, and the fifth resets everything
            // and reports OnRetryFailed.
            byte ret    = currentRAR.IncreaseRetry();
            Abort();

            if (ret < RetryMax)
            {
                if (Handler != null)
                {
                    Handler.OnRetry(ret);
                }
            }
            else
            {
                Reset();

                if (Handler != null)
                {
                    Handler.OnRetryFailed();
                }
            }
        }

        byte[] SerializeAndEncrypt(XXTeaUtil.XXTea xxtea, ProtocolReq req)
        {
            try
            {
                using(MemoryStream ms = new MemoryStream())
                {
                    Proto.Serializer.Serialize(ms, req);
                    // GetBuffer returns the whole backing array including unused capacity, so only
                    // the first Position bytes are encrypted.
                    return xxtea.Encrypt(ms.GetBuffer(), 0, (Int32)ms.Position);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
                _listFail.Add(new STError(E_ERROR_TYPE.ERROR, "SerializeAndEncrypt: " + e.ToString()));
                return null;
            }
        }

        ProtocolRes DecryptAndDeserialize(XXTeaUtil.XXTea xxtea, byte[] buffer, int offset, int count)
        {
            try
            {
                byte[] decryptedBuffer = xxtea.Decrypt(buffer, offset, count);
                // The stream wraps the decrypted array directly; any failure returns null with the
                // cause added to _listFail.
                using (MemoryStream ms = new MemoryStream(decryptedBuffer, 0, decryptedBuffer.Length, true, true))
                {
                    return (ProtocolRes)Proto.Serializer.Deserialize(ms, null, typeof(ProtocolRes));
                }
            }
            catch (Exception e)
            {
                _listFail.Add(new STError(E_ERROR_TYPE.ERROR, "DecryptAndDeserialize: " + e.ToString()));
                return null;
            }
        }

        void OnProcess(ReqAndRes rar)
        {
            Protocol protocol = rar.Res.Protocol;
            // Auth responses supply the Suid and Hash used by later request headers and new
            // ReqAndRes entries.
            if (protocol.ProtocolID == ProtocolID.Auth)
            {
                AuthRes authRes = (AuthRes)protocol;
                Suid            = authRes.Suid;
                Hash            = authRes.Hash;
            }

            if (Handler != null)
            {
                Handler.OnProcess(rar);
            }
        }
    }

    public class STError
    {
        public E_ERROR_TYPE eError;
        public ProtocolID eProtocolID;
        public string strError;
        /// <summary>
        /// Error record stored in _listFail; the protocol id defaults to None when not given.
        /// </summary>
        public STError(E_ERROR_TYPE eError, string strError = "", ProtocolID eProtocolID = ProtocolID.None )
        {
            this.eError = eError;
            this.eProtocolID = eProtocolID;
            this.strError = strError;
        }
    }

    public class ReqAndRes
    {
        public ReqAndRes(Int64 suid, Protocol protocol)
        {
            // The flag is written as the first request byte: 0 for Auth, 1 for Alive and
            // HandShake, 2 for every other protocol.
            switch(protocol.ProtocolID)
            {
            case ProtocolID.Auth:            Encrypted = 0; break;
            case ProtocolID.Alive:     Encrypted = 1; break; // 얘는 무조건 암호화
            case ProtocolID.HandShake:Encrypted = 1; break;

            default:                             Encrypted = 2; break; // 얘네는 서버 판단에 따라 암호화 할 수도 있고 안할 수도 있다
            }

            Req = new ProtocolReq(suid, protocol);
        }

        public HttpWebRequest        WebRequest { get; set; }
        public byte                  Encrypted  { get; private set; }
        public ProtocolReq           Req        { get; private set; }
        public ProtocolRes           Res        { get; set; }

        public byte IncreaseRetry()
        {
            // Increments the counter stored on the request and returns the new value, so the first
            // retry returns 1.
            return ++Req.Retry;
        }
    }
}
