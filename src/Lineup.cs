/*
 * Spreads a transform's active children along one local axis in sibling order, evenly spaced and
 * centred on the parent's origin, and zeroes their other two coordinates; inactive children are
 * not moved.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lineup
{
    public enum LineUpType
    {
        Vertically,
        Horizontally
    }

    public static void lilneUpEnableChildren(Transform trans, float itemSpace,
                                             LineUpType type = LineUpType.Horizontally)
    {
        int childCount = trans.childCount;
        if (childCount == 0)
        {
            return;
        }

        // A zero or negative spacing leaves every child where it is.
        if (itemSpace <= 0)
        {
            return;
        }

        // Only indices are kept, so the children are fetched again when positioned.
        List<int> enableChildIdxList = new List<int>();
        for (int i = 0; i < childCount; i++)
        {
            Transform child = trans.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                enableChildIdxList.Add(i);
            }
        }

        // With an odd count the middle child sits on the origin; for example, 3 children with
        // spacing 2 land at -2, 0 and 2.
        if (enableChildIdxList.Count % 2 == 1)
        {
            int count = (enableChildIdxList.Count - 1) / 2;
            int no = -count;
            foreach (int enableChildIdx in enableChildIdxList)
            {
                Transform child = trans.GetChild(enableChildIdx);
                if (type == LineUpType.Horizontally)
                {
                    child.localPosition = new Vector3(itemSpace * no, 0, 0);
                }
                else if (type == LineUpType.Vertically)
                {
                    child.localPosition = new Vector3(0, itemSpace * no, 0);
                }
                no++;
            }
        }
        else
        {
            // With an even count the half-step offset straddles the origin; for example, 4
            // children with spacing 2 land at -3, -1, 1 and 3.
            int count = enableChildIdxList.Count / 2;
            int no = -count;
            foreach (int enableChildIdx in enableChildIdxList)
            {
                Transform child = trans.GetChild(enableChildIdx);
                if (type == LineUpType.Horizontally)
                {
                    child.localPosition = new Vector3(itemSpace * no + itemSpace * 0.5f, 0, 0);
                }
                else if (type == LineUpType.Vertically)
                {
                    child.localPosition = new Vector3(0, itemSpace * no + itemSpace * 0.5f, 0);
                }
                no++;
            }
        }
    }
}
