using UnityEngine;

public class BossStats : MonoBehaviour
{
    /// <summary>
    /// Points to a shared CharAttributes asset, not a per-object copy.
    /// </summary>
    public CharAttributes charAttribute;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
