/*
 * Drives the ground and water effects under a helicopter. Each frame while helicopter.powerValue
 * is above 0.1, it casts a ray from `ray` along its forward direction against groundLayer and
 * moves the effect anchors to the hit point. Ground particles show on non-water hits. The water
 * particle shows, and the sea sound fades in, when a second, shorter ray against waterLayer also
 * hits. A miss fades the sound out and hides everything. A drop in power stops particleSystem
 * once, and regaining power plays it again.
 */
using UnityEngine;

public class ReachLand : MonoBehaviour {
    public Transform ray;
    public LayerMask groundLayer;
    public LayerMask waterLayer;
    private RaycastHit hitinfo;
    public float maxRayDistance = 20;
    private float nowDistance = 0.5f;
    public Transform groundParticleSystemRoot;
    public ParticleSystem particleSystem;
    public GameObject waterParticle;
    /// <summary>
    /// Surface code set by DetectBarrier: 0 means ground, 1 means water within 5.5 units, and 3
    /// means water farther away.
    /// </summary>
    public int water = 3;
    public ParticleSystem[] allParticleSystem;
    public bool needWaterSound;
    public Vector3 particalpPosition;
    public Helicopter helicopter;

    public void Start()
    {
        // GetComponentsInChildren also returns the root's own ParticleSystem, so it is switched
        // off along with its children.
        allParticleSystem = particleSystem.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < allParticleSystem.Length; i++)
        {
            allParticleSystem[i].gameObject.SetActive(false);
        }
        waterParticle.SetActive(false);

        helicopter = transform.GetComponent<Helicopter>();
        seaSource.volume = 0;
    }

    /// <summary>
    /// True while the effects count as running; the first low-power frame stops them and clears
    /// this flag.
    /// </summary>
    private bool doStop = true;
    void Update()
    {
        if (helicopter.powerValue > 0.1f)
        {
            Check();
            // Restarts the effects that the last drop in power stopped.
            if (!doStop) particleSystem.Play();
            doStop = true;
        }
        else
        {
            if (doStop)
            {
                particleSystem.Stop();
                doStop = false;
            }
        }
    }


    private bool DetectBarrier()
    {
        if (Physics.Raycast(ray.position, ray.forward, out hitinfo, maxRayDistance, groundLayer))
        {
            particalpPosition = hitinfo.point;
            // This branch is reached only if groundLayer also includes the layer named "Water".
            if (LayerMask.LayerToName(hitinfo.collider.gameObject.layer) == "Water")
            {
                // Once set, needWaterSound is not cleared anywhere in this class.
                needWaterSound = true;
                // A second, 5.5-unit ray against waterLayer decides between near water (1) and far
                // water (3).
                if (Physics.Raycast(ray.position, ray.forward, out hitinfo, 5.5f, waterLayer))
                {
                    water = 1;
                }
                else
                {
                    water = 3;
                }
            }
            else
            {
                water = 0;
            }

            return true;
        }

        return false;
    }


    public bool isDecttrue;
    public AudioSource seaSource;
    private void Check()
    {
        if (DetectBarrier())
        {
            groundParticleSystemRoot.position = particalpPosition;
            waterParticle.transform.position = particalpPosition;

            for (int i = 0; i < allParticleSystem.Length; i++)
            {
                // Ground particles are on only for plain ground; water hits of either kind turn
                // them off.
                allParticleSystem[i].gameObject.SetActive(water == 0);
            }

            if (water == 1)
            {
                waterParticle.SetActive(true);

                if (needWaterSound)
                {
                    // This adds 1% of the remaining gap each frame, from 0 to 0.01 to 0.0199, so
                    // the fade speed depends on the frame rate.
                    seaSource.volume = Mathf.Lerp(seaSource.volume, 1, 0.01f);

                }
            }
            else
            {
                waterParticle.SetActive(false);
            }
        }
        else
        {
            // Fades out five times faster per frame than the water fade-in.
            seaSource.volume = Mathf.Lerp(seaSource.volume, 0, 0.05f);
            for (int i = 0; i < allParticleSystem.Length; i++)
            {
                allParticleSystem[i].gameObject.SetActive(false);
            }
            waterParticle.SetActive(false);
        }
    }
}
