/*
 * Thrusts a rigidbody forward from a ControlFreak2 gas axis each physics step. Particle emission
 * is turned on while gas is held, and the engine sound plays at full volume. When gas is released,
 * emission stops and the sound fades out, then stops.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;

public class SpaceShipControls : MonoBehaviour
{
    public string gas;
    public Rigidbody rb;
    public ParticleSystem[] particles;
    public float speed;
    float state;
    Transform trans;
    AudioSource audio;
    // Use this for initialization
    void Start()
    {
        // If no rigidbody is assigned, the one on this object is used. Particles and audio get no
        // such fallback.
        if (!rb)
            rb = GetComponent<Rigidbody>();
        trans = transform;
        audio = GetComponent<AudioSource>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        state = CF2Input.GetAxis(gas);

        // The raw axis value is not truncated, so half throttle gives half the push. Acceleration
        // mode ignores the body's mass.
        rb.AddForce(trans.forward * speed * state, ForceMode.Acceleration);

        if (state != 0)
        {
            foreach (var part in particles)
            {
                var emission = part.emission;
                emission.enabled = true;
            }

            if (!audio.isPlaying)
            {
                audio.Play();
            }
            audio.volume = 1;
        }  
        else
        {
            foreach (var part in particles)
            {
                var emission = part.emission;
                emission.enabled = false;
            }
            // In FixedUpdate the volume drops by one fixed step per step, so a full fade takes
            // about one second of game time, whatever the step size.
            audio.volume -= Time.deltaTime;
            if (audio.volume <= 0)
            {
                audio.Stop();
            }
        }
    }
}
