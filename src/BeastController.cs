using UnityEngine;

public class BeastController : MonoBehaviour {

    public float currHp = 100;

    void Update()
    {
        // Arrows and melee hits lower currHp; the spawner refills once the beast is gone.
        if (currHp <= 0)
        {
            Destroy(gameObject);
        }
    }
}
