/*
 * Loads per-sequence placement data from a byte buffer cached in SharedData.dicDatasSequenceAdd
 * under a file name: position/rotation/scale records, waypoint groups and trigger areas, each
 * stored in its own dictionary in data keyed by the record's index. GetSequenceAddData empties all
 * three first, so data reflects only the last file requested, and an unknown name leaves them
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequenceAddData {
	public Param data = new Param();

    public class STPosData
    {
        public int iIdx;
        public Vector3 v3Pos;
        public Vector3 v3Rot;
        public Vector3 v3Scale;
    }

    //	Waypoints
    public class STWayPointGroupData
    {
        public int iIdx;
        public float fReachRadius;
        public bool bLoop;
        public bool bIgnoreY;
        public List<Vector3> wayPointDataList = new List<Vector3>();
    }

    //	트리거
    public class STTriggerAreaData
    {
        public int iIdx;
        public int iType;
        public Vector3 v3TriggerAreaPos;
        public Vector3 v3TriggerAreaRot;
        public Vector3 v3ColliderCenter;
        public float fSphereradius;
        public Vector3 v3BoxSize;
    }

	/// <summary>
	/// Each dictionary key is the iIdx read from the record, so each index must be unique within
	/// its section.
	/// </summary>
	public class Param
    {
        public Dictionary<int, SequenceAddData.STPosData> listPosData = new Dictionary<int, SequenceAddData.STPosData>();
        public Dictionary<int, SequenceAddData.STWayPointGroupData> listWatPointData = new Dictionary<int, SequenceAddData.STWayPointGroupData>();
        public Dictionary<int, SequenceAddData.STTriggerAreaData> listTriggerAreaData = new Dictionary<int, SequenceAddData.STTriggerAreaData>();
	}
    
	public void GetSequenceAddData(string strFN) {
		data.listPosData.Clear ();
		data.listWatPointData.Clear ();
		data.listTriggerAreaData.Clear ();
		if (! SharedData.dicDatasSequenceAdd.ContainsKey (strFN)) {
			return;
		}

		byte[] ofile = SharedData.dicDatasSequenceAdd[strFN];
		// The buffer holds three sections in fixed order, positions, waypoint groups, then
		// triggers, each led by a short record count; reading must follow this order exactly since
		// records carry no tags.
		CIn ld = new CIn(ofile);

        // 포지션 로딩
        int iCount = ld.ReadShort();
		for (int i = 0;i < iCount;i++) {
            SequenceAddData.STPosData posData = new SequenceAddData.STPosData();
            // A position record is a short index followed by nine floats: position, rotation, then
            // scale, each x, y, z.
            posData.iIdx = ld.ReadShort();
            posData.v3Pos.x = ld.ReadFloat();
            posData.v3Pos.y = ld.ReadFloat();
            posData.v3Pos.z = ld.ReadFloat();
            posData.v3Rot.x = ld.ReadFloat();
            posData.v3Rot.y = ld.ReadFloat();
            posData.v3Rot.z = ld.ReadFloat();
            posData.v3Scale.x = ld.ReadFloat();
            posData.v3Scale.y = ld.ReadFloat();
            posData.v3Scale.z = ld.ReadFloat();
            // Dictionary.Add throws on a repeated index, which ends the load with only the records
            // read so far.
            data.listPosData.Add(posData.iIdx, posData);
        }

		int iPointCount = 0;
        // Way Point 로딩

        iCount = ld.ReadShort();
		for (int i = 0; i < iCount; i ++)
        {
            SequenceAddData.STWayPointGroupData wayPointGroupData = new SequenceAddData.STWayPointGroupData();
            wayPointGroupData.iIdx = ld.ReadShort();
            wayPointGroupData.fReachRadius = ld.ReadFloat();
            wayPointGroupData.bLoop = ld.ReadBool();
            wayPointGroupData.bIgnoreY = ld.ReadBool();
            // Each group carries its own short point count, followed by that many x, y, z float
            // triples kept in file order; a count of zero gives an empty list.
            iPointCount = ld.ReadShort();
            for (int j = 0; j < iPointCount; j++)
            {
                Vector3 v3WayPoint = new Vector3();
                v3WayPoint.x = ld.ReadFloat();
                v3WayPoint.y = ld.ReadFloat();
                v3WayPoint.z = ld.ReadFloat();
                wayPointGroupData.wayPointDataList.Add(v3WayPoint);
            }

            data.listWatPointData.Add(wayPointGroupData.iIdx, wayPointGroupData);
        }

        // 트리거
        iCount = ld.ReadShort();
		for (int i = 0; i < iCount; i++) {
            SequenceAddData.STTriggerAreaData triggerData = new SequenceAddData.STTriggerAreaData();

            triggerData.iIdx = ld.ReadShort();
            triggerData.v3TriggerAreaPos.x = ld.ReadFloat();
            triggerData.v3TriggerAreaPos.y= ld.ReadFloat();
            triggerData.v3TriggerAreaPos.z = ld.ReadFloat();
            triggerData.v3TriggerAreaRot.x = ld.ReadFloat();
            triggerData.v3TriggerAreaRot.y = ld.ReadFloat();
            triggerData.v3TriggerAreaRot.z = ld.ReadFloat();
            // The shape type comes after position and rotation and picks the layout that follows:
            // 0 reads a sphere radius then center (4 floats), any other value reads box size then
            // center (6 floats). Fields for the other shape stay zero, e.g. a box trigger keeps
            // fSphereradius 0.
            triggerData.iType = ld.ReadShort();
            if (triggerData.iType == 0) {
                //	SphereCollider
                triggerData.fSphereradius = ld.ReadFloat();
                triggerData.v3ColliderCenter.x = ld.ReadFloat();
                triggerData.v3ColliderCenter.y = ld.ReadFloat();
                triggerData.v3ColliderCenter.z = ld.ReadFloat();
            } else {
                //	Box
                triggerData.v3BoxSize.x = ld.ReadFloat();
                triggerData.v3BoxSize.y = ld.ReadFloat();
                triggerData.v3BoxSize.z = ld.ReadFloat();
                triggerData.v3ColliderCenter.x = ld.ReadFloat();
                triggerData.v3ColliderCenter.y = ld.ReadFloat();
                triggerData.v3ColliderCenter.z = ld.ReadFloat();
            }
			data.listTriggerAreaData.Add(triggerData.iIdx, triggerData);
        }
	}
}
