/*
 * Each frame, copies the controller's set move and attack modes into its current ones, runs an
 * empty move step, then turns the tank's top node. The top node yaws toward the attack target,
 * else the field object target, else back to zero yaw. The turn is limited by a per-second speed
 * from coefficient data.
 */
using UnityEngine;
using ga.util;
using ga;

public class TankAiNet : TankAIBase
{
    public float _fTopRot = 0f;
    protected bool _bCurIsStop = true;

    public TankAiNet()
    {

    }

    public override void UpdateAI(float fDeltaTime)
    {
        _AIController.CurMoveAIType = _AIController.SetMoveAIType;
        _AIController.CurAttackAIType = _AIController.SetAttackAIType;
        //更新移动
        this.UpdateMoveState(fDeltaTime);
       
        this.UpdateNodeTopRotate(fDeltaTime);
    }

    public override void UpdateMoveState(float fDeltaTime)
    { 
    }

    protected override void UpdateNodeTopRotate(float fDeltaTime)
    {
        if (_tank._goNodeTopRotate == null)
        {
            return;
        }
        Quaternion toLocal = _tank._goNodeTopRotate.transform.localRotation;
        Vector3 nodeTopEuler = _tank._goNodeTopRotate.transform.localRotation.eulerAngles;
        if (_tank._tankAttackTarget != null)
        {
            Vector3 toDir = _tank._tankAttackTarget.transform.position - _tank._goNodeTopRotate.transform.position;
            Vector3 local = _tank._goNodeTopRotate.transform.InverseTransformDirection(toDir.normalized);

            // The direction is taken in the node's own space, so its yaw is an offset added to the
            // current local yaw; for example, a current 30° with a target 45° to the right gives
            // 75°.
            Quaternion toQuat = Quaternion.FromToRotation(Vector3.forward, local);
            nodeTopEuler.y += toQuat.eulerAngles.y;
        }
        else if (_tank._fieldObjectTarget != null)
        {
            Vector3 toDir = _tank._fieldObjectTarget.transform.position - _tank._goNodeTopRotate.transform.position;
            Vector3 local = _tank._goNodeTopRotate.transform.InverseTransformDirection(toDir.normalized); 
            Quaternion toQuat = Quaternion.FromToRotation(Vector3.forward, local);
            nodeTopEuler.y += toQuat.eulerAngles.y;

        }
        else
        {
            nodeTopEuler.y = 0;
        }
        toLocal = Quaternion.Euler(nodeTopEuler);
        float fTopSpeed = CoefficientDataMgr.instance.Top_Rotation_Speed;
        // A NaN or infinite speed skips the limit, so the node snaps straight to the goal
        // rotation.
        if( float.IsNaN(fTopSpeed) == false && float.IsInfinity(fTopSpeed)==false)
            toLocal = Quaternion.RotateTowards(_tank._goNodeTopRotate.transform.localRotation, toLocal, fTopSpeed * fDeltaTime);

        _tank._goNodeTopRotate.transform.localRotation = toLocal;
    }
}
