using UnityEngine;
using UnityEngine.UI;

public class ManaCon : MonoBehaviour
{
    public float regSpeed = 1f;

    private Slider manaBar;

    // Start is called before the first frame update
    void Start()
    {
        manaBar = GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
       // Regains regSpeed per second; the Slider clamps at maxValue.
       manaBar.value += Time.deltaTime * regSpeed;
    }
}
