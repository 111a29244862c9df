/*
 * Response holding a list of FGatyaData, serialized as repeated field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

[Serializable]
public class FGatyaListRes : ProtoBufModel
{
	public List<FGatyaData> FGatyaList;
}
