/*
 * Wrapper around a list of GMEventBuffData that lets outer lists nest buff lists.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GMBuffDiffList
{

     [ProtoMember(1)]
    public List<GMEventBuffData> GMBuffList;
}
