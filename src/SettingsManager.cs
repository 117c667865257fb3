/*
 * Reads the Collection, CollectionItem and PushGift tables and replaces the three static
 * dictionaries with new ones built from them. GameLogic.Start calls Load before anything looks
 * items up. A missing table file, a field int.Parse cannot read or a repeated id makes Load throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's tables, read from the text files under Resources/Settings: one record a line, fields
/// separated by ';', lines starting with '#' skipped.
/// </summary>
public class SettingsManager
{
    public static Dictionary<int, CollectionInfo> CollectionInfoDic = new Dictionary<int, CollectionInfo>();
    public static Dictionary<int, CollectionItemInfo> CollectionItemInfoDic = new Dictionary<int, CollectionItemInfo>();
    public static Dictionary<int, PushGiftInfo> PushGiftInfoDic = new Dictionary<int, PushGiftInfo>();

    public static void Load()
    {
        // For example, the line "3;desc;1,2,5" gives collection 3 made of items 1, 2 and 5.
        CollectionInfoDic = Records("Collection").Select(f => new CollectionInfo
        {
            id = int.Parse(f[0]),
            buffDescription = f[1],
            itemIds = f[2].Split(',').Select(int.Parse).ToList(),
        }).ToDictionary(c => c.id);
        CollectionItemInfoDic = Records("CollectionItem").Select(f => new CollectionItemInfo
        {
            id = int.Parse(f[0]),
            imageName = f[1],
            price = int.Parse(f[2]),
        }).ToDictionary(c => c.id);
        // Items are written itemType:itemId:itemNumber, separated by ','.
        PushGiftInfoDic = Records("PushGift").Select(f => new PushGiftInfo
        {
            Id = int.Parse(f[0]),
            name = f[1],
            offDays = int.Parse(f[2]),
            giftList = f[3].Split(',').Select(item => item.Split(':')).Select(i => new PushGiftItemInfo
            {
                itemType = int.Parse(i[0]),
                itemId = i[1],
                itemNumber = int.Parse(i[2]),
            }).ToList(),
        }).ToDictionary(g => g.Id);
    }

    private static IEnumerable<string[]> Records(string table)
    {
        // Each line is trimmed before the '#' test, so indented comment lines are skipped as well,
        // and the '\r' of Windows line ends is removed.
        return Resources.Load<TextAsset>("Settings/" + table).text
            .Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Where(line => !line.StartsWith("#"))
            .Select(line => line.Split(';'));
    }
}
