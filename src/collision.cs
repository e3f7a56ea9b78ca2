using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lowers the HealthBar slider found under whatever this object hits by skill.damage.
/// </summary>
public class collision : MonoBehaviour
{
    // Prevent taking the damage from all particle skills
    //  Because the charge attack take 5 seconds to finish
    private float time;
    private bool count;
    public Skills skill;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // After a particle hit, further particle hits are ignored for 0.2 s, so one burst counts
        // once.
        if(count) {
            time += Time.deltaTime;
            // Time to reset the count after 0.2 seconds
            if(time >= 0.2) {
                time = 0;
                count = false;
            }
        }
    }

    void OnParticleCollision(GameObject other) {
        if(count) return;
        Slider healthBar = dfsFindChild(other.transform, "HealthBar")?.GetComponent<Slider>();
        if(healthBar == null) return;
        count = true;
        healthBar.value -= skill.damage;
        Debug.Log(other.name);
    }

    /// <summary>
    /// Not gated by count: every contact deals damage. A target with no descendant named
    /// HealthBar with a Slider is passed over.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision) {
        Slider healthBar = dfsFindChild(collision.transform, "HealthBar")?.GetComponent<Slider>();
        if(healthBar == null) return;
        healthBar.value -= skill.damage;
    }

    /// <summary>
    /// Depth-first search returning the first match in child order; the parent itself is never
    /// tested.
    /// </summary>
    GameObject dfsFindChild(Transform parent, string childName) {
        foreach(Transform child in parent) {
            if(child.name == childName) {
                return child.gameObject;
            }
            else {
                GameObject found = dfsFindChild(child, childName);
                if(found != null) {
                    return found;
                }
            }
        }
        return null;
    }

}
