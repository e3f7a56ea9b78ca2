using UnityEngine;
using UnityEngine.UI;

public class HealthCon : MonoBehaviour
{
    public float regSpeed = 1f;

    private Slider HealthBar;

    // Start is called before the first frame update
    void Start()
    {
        HealthBar = GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        // Regains regSpeed per second; the Slider clamps at maxValue.
        HealthBar.value += Time.deltaTime*regSpeed;
    }
}
