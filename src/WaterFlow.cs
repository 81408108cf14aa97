using UnityEngine;

public class WaterFlow : MonoBehaviour
{
    public float m_SpeedU = 0.1f; // Horizontal movement speed
    public float m_SpeedV = -0.1f; // Vertical movement speed

    // Update is called once per frame
    void Update()
    {
        // Offsets grow with Time.time, so the texture scrolls steadily; 0.1 per second moves one
        // full tile every 10 seconds.
        float offsetU = Time.time * m_SpeedU;
        float offsetV = Time.time * m_SpeedV;

        if (GetComponent<Renderer>())
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetU, offsetV);
    }
}
