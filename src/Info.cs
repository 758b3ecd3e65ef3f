/*
 * Declares data shapes shared by table code: reward structs, float vector structs that convert
 * implicitly to and from Unity's Vector2 and Vector3, a three-step data lifecycle interface, and
 * InfoType, a ScriptableObject base whose LoadFile deserializes table data from binary text
 * assets.
 */
using System;
using UnityEngine;

public class Info
{
    public struct SReward
    {
        public byte byObjectType;
        public int iPID;
        public int iQty;
    }

    // 내부 캐릭터 아이템 정보.
    [System.Serializable]
    public struct SReward_Item
    {
        public SReward_Item(int item_pid, int iQuantity)
        {
            iItem_PID = item_pid;
            iQty = iQuantity;
        }

        public int iItem_PID;
        public int iQty;
    }
}

/// <summary>
/// Keeps x, y and z as plain fields in a [System.Serializable] struct so table data holding
/// positions can pass through the BinaryFormatter in InfoType.LoadFile, while the implicit
/// operators let it be used wherever a Vector3 is expected.
/// </summary>
[System.Serializable]
public struct Vector3ex
{
    public float x;
    public float y;
    public float z;

    public Vector3ex(Vector2 vec2)
    {
        this.x = vec2.x;
        this.y = vec2.y;
        this.z = 0f;
    }

    public Vector3ex(float rX, float rY, float rZ)
    {
        this.x = rX;
        this.y = rY;
        this.z = rZ;
    }

    public override string ToString()
    {
        return String.Format("[{0}, {1}, {2}]", x, y, z);
    }

    /// <summary>
    /// Both conversions copy each component one to one, so a round trip keeps the same values.
    /// </summary>
    public static implicit operator Vector3 (Vector3ex rValue)
    {
        return new Vector3(rValue.x, rValue.y, rValue.z);
    }

    public static implicit operator Vector3ex(Vector3 rValue)
    {
        return new Vector3ex(rValue.x, rValue.y, rValue.z);
    }
}

[System.Serializable]
public struct Vector2ex
{
    public float x;
    public float y;

    public Vector2ex(float rX, float rY)
    {
        this.x = rX;
        this.y = rY;
    }

    public override string ToString()
    {
        return String.Format("[{0}, {1}]", x, y);
    }

    public static implicit operator Vector2(Vector2ex rValue)
    {
        return new Vector2(rValue.x, rValue.y);
    }

    public static implicit operator Vector2ex (Vector2 rValue)
    {
        return new Vector2ex(rValue.x, rValue.y);
    }
}

/// <summary>
/// InfoType gives empty defaults for the two init hooks, so only Data_Release must be written by
/// each table type.
/// </summary>
public interface IDataInfo
{
    void Preload_Init();
    void Data_Init();
    void Data_Release();
}

public abstract class InfoType : ScriptableObject, IDataInfo
{
    protected const string inputExtension = ".xlsx";
    private const string outputExtension = ".bytes";

    /// <summary>
    /// Builds the resource path "Tables/" plus fileName, loads it through
    /// SR_Global.Resource_LoadText and deserializes the asset bytes with BinaryFormatter into
    /// TData. A missing asset logs an error and returns default(TData), which is null for reference
    /// types such as dictionaries. The bytes must hold a BinaryFormatter stream of a matching type,
    /// or the cast or Deserialize throws.
    /// </summary>
    protected TData LoadFile<TData>(string fileName)
    {
        string path = string.Format("Tables/{0}", fileName);

        TextAsset asset = SR_Global.Resource_LoadText(path);
        if (asset == null) {
            Debug.LogErrorFormat("[Info::LoadFile]: {0}.bytes is Null!\npath: {1}.bytes", fileName, path);
            return default(TData);
        }

        System.IO.Stream inFile = new System.IO.MemoryStream(asset.bytes);
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

        TData loadData = (TData)f.Deserialize(inFile);
        inFile.Close();

        return loadData;
    }

    public virtual void Preload_Init() { }
    public virtual void Data_Init() { }
    public abstract void Data_Release();
}
