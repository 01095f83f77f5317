using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The street camera: bounds from the plots, moves to a plot, pans on drag.
/// </summary>
public class CameraController : MonoBehaviour
{
    // The screen pixels a drag takes for one world unit.
    public float pixelsPerUnit = 20;
    public float minX;
    public float maxX;
    public float minZ;
    public float maxZ;
    private Vector3 lastMousePos;

    void Start()
    {
        // Added in Start: GameMgr's Awake clears the events on each scene load.
        GameMgr.TouchStart += new GameMgr.TouchHandle(TouchStart);
        GameMgr.Touching += new GameMgr.TouchHandle(Touching);
    }

    /// <summary>
    /// The camera's centre may go as far as the plots that are not hidden; it is kept within.
    /// </summary>
    public void UpdateLitmit()
    {
        bool first = true;
        for (int i = 0; i < PlanMgr.Instance.grounds.Count; i++)
        {
            GroundItem g = PlanMgr.Instance.grounds[i];
            if (g.groundState == 0)
            {
                continue;
            }
            Vector3 pos = g.transform.position;
            if (first == true)
            {
                minX = maxX = pos.x;
                minZ = maxZ = pos.z;
                first = false;
            }
            minX = Math.Min(minX, pos.x);
            maxX = Math.Max(maxX, pos.x);
            minZ = Math.Min(minZ, pos.z);
            maxZ = Math.Max(maxZ, pos.z);
        }
        transform.position = InLimits(transform.position);
    }

    /// <summary>
    /// Centres the camera on plot index, gliding there when tween is set.
    /// </summary>
    public void MoveToIndex(int index, bool tween)
    {
        Vector3 start = transform.position;
        Vector3 ground = PlanMgr.Instance.grounds[index].transform.position;
        Vector3 end = new Vector3(ground.x, start.y, ground.z);
        if (tween == true)
        {
            DOTween.To(() => 0f, t =>
            {
                transform.position = start + (end - start) * t;
            }, 1f, 0.5f);
        }
        else
        {
            transform.position = end;
        }
    }

    private void TouchStart()
    {
        lastMousePos = Input.mousePosition;
    }

    private void Touching()
    {
        Vector3 delta = Input.mousePosition - lastMousePos;
        lastMousePos = Input.mousePosition;
        if (delta.x == 0 && delta.y == 0)
        {
            return;
        }
        if (UIRoot.Instance.CanMoveCamera() == false)
        {
            return;
        }
        // A building held in move mode is dragged instead of the street.
        GroundItem holding = PlanMgr.Instance.isMovingGround;
        if (holding != null && holding.buildingObj != null && PlanMgr.Instance.moveSwitch == true)
        {
            return;
        }
        // The street follows the finger, so the camera moves the other way.
        Vector3 pos = transform.position;
        pos.x -= delta.x / pixelsPerUnit;
        pos.z -= delta.y / pixelsPerUnit;
        transform.position = InLimits(pos);
    }

    private Vector3 InLimits(Vector3 pos)
    {
        pos.x = Math.Clamp(pos.x, minX, maxX);
        pos.z = Math.Clamp(pos.z, minZ, maxZ);
        return pos;
    }
}
