using UnityEngine;

/// <summary>
/// Holds no fields or logic.
/// </summary>
public class DotonRetsudoTensho : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
