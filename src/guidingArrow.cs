/*
 * Each frame, turns a tagged arrow object so it points from this object's parent toward the
 * current level's target, read from the LevelManager singleton. The target is that level's patient
 * pick point until FollowEndPoint is true, and after that the level's end point. Levels 1 through
 * 18 use array index currLevel minus one. Any other level value leaves the arrow's rotation
 * unchanged. Both LevelManager collections therefore need as many entries as the highest level
 * played.
 */
using UnityEngine;

public class guidingArrow : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance returns whichever instance woke last.
    /// </summary>
    private static guidingArrow instance;
    public GameObject Arrow;
    public static guidingArrow Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Overwrites any Arrow assigned in the Inspector with an active object tagged "Arrow"; if
        // none exists this is null and Update fails on its first access.
        Arrow = GameObject.FindGameObjectWithTag("Arrow");
    }

    // Update is called once per frame
    void Update()
    {
        // Setting forward turns the arrow to face along the parent-to-target vector. The vector
        // keeps its vertical part, so height differences tilt the arrow. Level 1 uses index 0.
        if (LevelManager.Instance.currLevel == 1)
        {
            // FollowEndPoint is read every frame, so the arrow switches targets as soon as
            // LevelManager changes it.
            if (!LevelManager.Instance.FollowEndPoint)
            {
                // The origin is the parent's position, not this object's. For example, a parent at
                // (0,0,0) and a pick point at (10,0,10) aim the arrow halfway between +X and +Z.
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[0].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[0].transform.position - transform.parent.position;
            }
        }

        // Each level has its own if, not else-if, and re-reads currLevel. Level 2 uses index 1.
        if (LevelManager.Instance.currLevel == 2)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[1].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[1].transform.position - transform.parent.position;
            }
        }

        // Level 3 uses index 2 of whichever collection is selected.
        if (LevelManager.Instance.currLevel == 3)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[2].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[2].transform.position - transform.parent.position;
            }
        }

        // Level 4 uses index 3; a shorter collection causes an index error here.
        if (LevelManager.Instance.currLevel == 4)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[3].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[3].transform.position - transform.parent.position;
            }
        }

        // Level 5 uses index 4.
        if (LevelManager.Instance.currLevel == 5)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[4].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[4].transform.position - transform.parent.position;
            }
        }

        // Level 6 uses index 5.
        if (LevelManager.Instance.currLevel == 6)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[5].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[5].transform.position - transform.parent.position;
            }
        }

        // Level 7 uses index 6; both collections need seven entries.
        if (LevelManager.Instance.currLevel == 7)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[6].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[6].transform.position - transform.parent.position;
            }
        }

        // Level 8 uses index 7.
        if (LevelManager.Instance.currLevel == 8)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[7].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[7].transform.position - transform.parent.position;
            }
        }

        // Level 9 uses index 8.
        if (LevelManager.Instance.currLevel == 9)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[8].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[8].transform.position - transform.parent.position;
            }
        }

        // Level 10 uses index 9.
        if (LevelManager.Instance.currLevel == 10)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[9].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[9].transform.position - transform.parent.position;
            }
        }

        // Level 11 uses index 10.
        if (LevelManager.Instance.currLevel == 11)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[10].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[10].transform.position - transform.parent.position;
            }
        }

        // Level 12 uses index 11.
        if (LevelManager.Instance.currLevel == 12)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[11].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[11].transform.position - transform.parent.position;
            }
        }

        // Level 13 uses index 12.
        if (LevelManager.Instance.currLevel == 13)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[12].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[12].transform.position - transform.parent.position;
            }
        }

        // Level 14 uses index 13.
        if (LevelManager.Instance.currLevel == 14)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[13].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[13].transform.position - transform.parent.position;
            }
        }

        // Level 15 uses index 14.
        if (LevelManager.Instance.currLevel == 15)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[14].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[14].transform.position - transform.parent.position;
            }
        }

        // Level 16 uses index 15.
        if (LevelManager.Instance.currLevel == 16)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[15].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[15].transform.position - transform.parent.position;
            }
        }

        // Level 17 uses index 16.
        if (LevelManager.Instance.currLevel == 17)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[16].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[16].transform.position - transform.parent.position;
            }
        }

        // Level 18 uses index 17, the last handled level; higher values match no branch.
        if (LevelManager.Instance.currLevel == 18)
        {
            if (!LevelManager.Instance.FollowEndPoint)
            {
                Arrow.transform.forward = LevelManager.Instance.PatientPickPoitns[17].transform.position - transform.parent.position;
            }
            else
            {
                Arrow.transform.forward = LevelManager.Instance.endPoints[17].transform.position - transform.parent.position;
            }
        }
    }
}
