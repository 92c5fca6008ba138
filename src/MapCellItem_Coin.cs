/*
 * A coin item whose score is set to 10 when Unity starts it.
 */
using UnityEngine;

public class MapCellItem_Coin : MapCellItem
{
    private void Start()
    {
        Point = 10;
    }

    public override void Affect()
    {
    }
}
