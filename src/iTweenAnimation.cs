/*
 * Starts a looping iTween animation on this object, chosen by animType: a steady z rotation,
 * ping-pong scaling to a random size, or ping-pong movement. OnDisable stops the object's tweens
 * and OnEnable calls Start again, so re-enabling the object restarts the animation.
 */
using UnityEngine;

public class iTweenAnimation : MonoBehaviour
{

    public enum AnimationType { scaling,rotation,pingpong}
    public AnimationType animType = AnimationType.rotation;
  public iTween.EaseType myType = iTween.EaseType.linear;
    public Vector2 scaling;
    public  Vector3 forLinearMovement; 
   

    private void Start() {

        switch (animType)
        {
            case AnimationType.rotation:
                // RotateBy counts in full turns, so this is one turn around z every 22 seconds,
                // repeated.
                iTween.RotateBy(gameObject, iTween.Hash("z",1,"easeType",myType, "loopType", "loop", "delay",0, "time", 22));
                break;

           
            
            case AnimationType.scaling:
                // Chosen once per start between scaling.x and scaling.y; for example (0.9, 1.1)
                // might give 1.03 for both x and y, with z left unchanged.
                float random = Random.Range(scaling.x, scaling.y);
                iTween.ScaleTo(gameObject, iTween.Hash("x", random, "y", random, "easeType", myType, "loopType", iTween.LoopType.pingPong, "delay", 0, "time", .35 *2));
                break;



            case AnimationType.pingpong:
                // A zero vector uses the fixed y target of 1.8; otherwise the x and y of
                // forLinearMovement are used and its z is ignored.
                if (forLinearMovement.magnitude == 0)
                {
                    iTween.MoveTo(gameObject, iTween.Hash("y", 1.8f, "easeType", myType, "loopType",
                      iTween.LoopType.pingPong, "delay", 0, "time", .25*2));
                }
                else {
                    iTween.MoveTo(gameObject, iTween.Hash("x", forLinearMovement.x,"y",forLinearMovement.y,"easeType", 
                        myType, "loopType",
                    iTween.LoopType.pingPong, "delay", 0, "time", .25 * 2));
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {


    }

    private void OnDisable() {
        // Stops every iTween on this object, including tweens started by other scripts.
        iTween.Stop(this.gameObject);
    }

    private void OnEnable() {
        Start();
    }
}
