/*
 * Serializable map pattern that pairs an obstacle index with an item's placement direction and
 * item type, all set by its constructor.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 맵 패턴
/// </summary>
[System.Serializable]
public class MapPattern
{
    public enITEM_POS_DIR itemPosDir;       // 아이템 방향
    public enITEM_TYPE itemType;            // 아이템 타입

    /// <summary>
    /// Defaults to NONE, though the constructor always overwrites it with its argument.
    /// </summary>
    public enRAND_OBS_INDEX obsIndex = enRAND_OBS_INDEX.NONE;

    public MapPattern(enRAND_OBS_INDEX _obsIndex, enITEM_POS_DIR _posDir, enITEM_TYPE _itemType)
    {
        obsIndex = _obsIndex;
        itemPosDir = _posDir;
        itemType = _itemType;
    }
}
