// The engine's part: the scene objects, then a ball for each argument "startX:endX[:Collider]".
using UnityEngine;

public class Program
{
    public static void Main(string[] args)
    {
        // Clearing the scene lets Main run again in the same process without objects from an
        // earlier run still receiving frames.
        Engine.scene.Clear();
        new GameObject("Croud Sound").AddComponent<AudioSource>();
        GameObject batsman = new GameObject("batsman (batting");
        batsman.AddComponent<Animator>();
        batsman.AddComponent<batsmanScript>();
        // One collision with an object named Pitch is reused for every ball and sent before any
        // frame runs.
        Collision bounce = new Collision { gameObject = new GameObject("Pitch") };
        foreach (string arg in args)
        {
            string[] swipe = arg.Split(':');
            // With no third part the collider is named PitchTrigger, so an argument such as
            // "600:450:Stumps" gives the ball a trigger with another name.
            Collider trigger = new GameObject(swipe.Length > 2 ? swipe[2] : "PitchTrigger").AddComponent<Collider>();
            GameObject ball = Ball();
            ball.SendMessage("OnCollisionEnter", bounce);
            // Pressed at startX, at endX from the tenth frame; in the trigger for a second.
            for (int frame = 1; Engine.scene.Contains(ball); frame++)
            {
                Input.leftPressed = frame == 1;
                Input.mousePosition = new Vector3(float.Parse(swipe[frame < 10 ? 0 : 1]), 300, 0);
                if (frame <= 51)
                {
                    ball.SendMessage(frame <= 50 ? "OnTriggerStay" : "OnTriggerExit", trigger);
                }
                Engine.Frame();
            }
        }
    }

    public static GameObject Ball()
    {
        GameObject ball = new GameObject("ball");
        ball.AddComponent<Rigidbody>().velocity = new Vector3(0, -2, -20);
        ball.AddComponent<AudioSource>();
        ball.AddComponent<hitScript>().rackethit1 = new AudioClip { name = "rackethit1" };
        return ball;
    }
}
