using System.Globalization;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Shows what an enemy leaves behind: each piece is spawned from the "DropItemPool" at the place.
/// </summary>
public class DropItemManage : SingletonBase<DropItemManage>
{
    private Transform Drop(string prefabName, Vector3 pos)
    {
        Transform trans = PoolManager.Pools["DropItemPool"].Spawn(prefabName);
        trans.position = pos;
        return trans;
    }

    /// <summary>
    /// A damage number, red when critical, that floats up 2 units in 0.5 s and goes back to the
    /// pool.
    /// </summary>
    public void DropHurtValue(Vector3 pos, int value, bool isCritical)
    {
        Transform trans = Drop("HurtValue", pos);
        TextMesh text = trans.GetComponent<TextMesh>();
        text.text = value.ToString();
        text.color = isCritical ? Color.red : Color.white;
        trans.DOMove(pos + new Vector3(0, 2, 0), 0.5f).OnComplete(() => PoolManager.Pools["DropItemPool"].Despawn(trans));
    }

    public void DropPower(Vector3 pos)
    {
        Drop("Power", pos);
    }

    /// <summary>
    /// One coin or jewel piece for each of count.
    /// </summary>
    public void DropItem(PlayerData.ItemType type, Vector3 pos, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Drop(type.ToString(), pos);
        }
    }

    public void DropFruit(Vector3 pos, string fruitArr, string rateArr)
    {
        DropByRate("Fruit", pos, fruitArr, rateArr);
    }

    public void DropProp(Vector3 pos, string propArr, string rateArr)
    {
        DropByRate("Prop", pos, propArr, rateArr);
    }

    /// <summary>
    /// Each id in the list drops when Random.value is within the rate at the same place.
    /// </summary>
    private void DropByRate(string prefix, Vector3 pos, string idArr, string rateArr)
    {
        string[] ids = idArr.Split(',');
        string[] rates = rateArr.Split(',');
        for (int i = 0; i < ids.Length && i < rates.Length; i++)
        {
            if (Random.value <= float.Parse(rates[i], CultureInfo.InvariantCulture))
            {
                Drop(prefix + ids[i].Trim(), pos);
            }
        }
    }
}
