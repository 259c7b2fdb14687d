using UnityEngine;

/// <summary>
/// Adds nothing to HoverAndRubbing beyond empty Start and Update bodies.
/// </summary>
public class testests : HoverAndRubbing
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
