/*
 * Turns a MailBoxData record into a mail entry, decoding its message through
 * MessageBoxExtended.processDecodeJson and casting the object kind to E_OBJECT_KIND.
 */
namespace Defines
{
    public class STMailBoxData
    {
        public long lMailBoxSn;          // 식별 ID
        public string strMessage;        // 메세지
        public int iObjectCount;
        public int iObjectId;
        public E_OBJECT_KIND eObjectKind;
        public bool bStatus;
        public int iObjectParam;         // 추가정보

        public STMailBoxData()
        { }

        public STMailBoxData(MailBoxData mail)
        {
            lMailBoxSn = mail.MailBoxSn;
            strMessage = MessageBoxExtended.processDecodeJson(mail.Message);
            iObjectCount = mail.ObjectCount;
            iObjectId = mail.ObjectId;
            // A C# enum cast does not check range, so an unknown kind value passes through
            // unchanged.
            eObjectKind = (E_OBJECT_KIND)mail.ObjectKind;
            bStatus = mail.Status;
            iObjectParam = mail.ObjectParam;
        }
    }
}
