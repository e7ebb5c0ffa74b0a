/*
 * Makes the attached light pulse and jitter. Start stores the light's base colour and position and
 * picks random per-axis phases. Each Update then scales the stored colour by PowerCol and offsets
 * the position around the stored base through PowerPos.
 */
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
        // The phases start at random values from 0 to 999, so separate instances wiggle out of
        // step.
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
        // Each axis swings within 0.005 units of the stored base at its own rate, so offsets never
        // accumulate.
        dx = 0.005f * Mathf.Sin(MoveX);
        dy = 0.005f * Mathf.Sin(MoveY);
        dz = 0.005f * Mathf.Sin(MoveZ);
        var position = transform.position;
        position.x = MyPos.x + dx;
        transform.position = position;
        position = transform.position;
        position.y = MyPos.y + dy;
        transform.position = position;
        position = transform.position;
        position.z = MyPos.z + dz;
        transform.position = position;
    }

    public virtual float PowerCol()
    {
        // The phase advances 0.8 cycles per second and is wrapped to 0..1, so the factor ranges
        // from 0.8 to 1.0. For example, phase 0.25 gives sin(π/2)·0.1+0.9 = 1.0, and phase 0.75
        // gives 0.8.
        var phase = MyRandom + (Time.time + 0.2f) * 0.8f;
        phase = phase - Mathf.Floor(phase);
        return Mathf.Sin(phase * 2 * Mathf.PI) * 0.1f + 0.9f;
    }

    public virtual void Main()
    {
    }
}
