using UnityEngine;

/// <summary>
/// Keeps references to two trail renderers for use elsewhere.
/// </summary>
public class TrailEnd : MonoBehaviour
{
    public TrailRenderer Trail1;
    public TrailRenderer Trail2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
