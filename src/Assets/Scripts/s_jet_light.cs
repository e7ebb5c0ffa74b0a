using System;
using UnityEngine;

[Serializable]
public class JetLight : MonoBehaviour
{
    private Color MyColor;
    private Vector3 MyPos;
    private float MyRandom = 0.0f;
    private float MyMove = 0.0f;
    private float MoveX = 0.0f;
    private float MoveY = 0.0f;
    private float MoveZ = 0.0f;

    public virtual void Start()
    {
        MyColor = ((Light) GetComponent(typeof(Light))).color;
        MyPos = transform.position;
        MoveX = UnityEngine.Random.Range(0, 1000);
        MoveY = UnityEngine.Random.Range(0, 1000);
        MoveZ = UnityEngine.Random.Range(0, 1000);
    }

    public virtual void Update()
    {
        var light = (Light) GetComponent(typeof(Light));
        light.color = MyColor * PowerCol();
        PowerPos();
    }

    public virtual void PowerPos()
    {
        float dx;
        float dy;
        float dz;
        MoveX += 18.6f * Time.deltaTime;
        MoveY += 20.4f * Time.deltaTime;
        MoveZ += 14.9f * Time.deltaTime;
        dx = 0.005f * Mathf.Sin(MoveX);
        dy = 0.005f * Mathf.Sin(MoveY);
        dz = 0.005f * Mathf.Sin(MoveZ);
        var _local1 = MyPos.x + dx;
        var _local2 = transform.position;
        _local2.x = _local1;
        transform.position = _local2;
        _local1 = MyPos.y + dy;
        _local2 = transform.position;
        _local2.y = _local1;
        transform.position = _local2;
        _local1 = MyPos.z + dz;
        _local2 = transform.position;
        _local2.z = _local1;
        transform.position = _local2;
    }

    public virtual float PowerCol()
    {
        var oldV = MyRandom + (Time.time + 0.2f) * 0.8f;
        double v;
        oldV = oldV - Mathf.Floor(oldV);
        v = Mathf.Sin(oldV * 2 * 3.1415927f);
        return (float)v * 0.1f + 0.9f;
    }

    public virtual void Main()
    {
    }
}
