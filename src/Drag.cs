/*
 * Lets the player drag an object with the mouse and, for a fixed set of names and tags, checks
 * whether it has been dropped into a target rectangle. OnMouseDown stores the grab offset and the
 * starting position in GameManager.Instance.is_old_position, then moves the object named hand.
 * OnMouseDrag makes the object follow the cursor. Once the object's position falls inside its box,
 * it snaps to a fixed spot and the Drag component destroys itself. OnMouseUp puts the object back
 * at the stored start, so only drags that never reached the box are undone. The pipe pieces unlock
 * one another in turn by enabling the next piece's BoxCollider.
 */
using UnityEngine;

/// <summary>
/// Unity only sends the OnMouse messages to objects with a collider, so enabling or disabling this
/// BoxCollider decides whether the object can be grabbed.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at grab time. Keeping it stops the object
	/// jumping so its pivot sits under the cursor.
	/// </summary>
	private Vector3 offset;
	
	/// <summary>
	/// These events are raised before each handler's own logic runs, and only when something has
	/// subscribed.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	void OnMouseDown()
	{
		 // For example, an object at (1,2) grabbed with the cursor at world point (0.5,1.5) gives
		 // an offset of (0.5,0.5).
		 offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
		if (null != ActionDownEvent) ActionDownEvent();
        // The start position goes into a single shared field. Any drag overwrites it, and
        // OnMouseUp reads it back.
        GameManager.Instance.is_old_position = gameObject.transform.position;
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        // The scissor sound and animation start here and are stopped again in OnMouseUp.
        if(gameObject.transform.name=="scissor")
        {
            GameObject.Find("scisor").GetComponent<AudioSource>().Play();
            GameObject.Find("scissor").GetComponent<Animator>().enabled = true;
            GameObject.Find("hand").transform.localPosition = new Vector2(-5.79f,0.7f);
           
        }
         if(gameObject.transform.name=="ice")
        {
            GameObject.Find("hand").transform.position = new Vector2( 3.39f, -0.69f);
           
        }
        if (gameObject.transform.name=="pipe1")
        {

            GameObject.Find("hand").transform.position = new Vector2(-2.59f, -1.51f);
        }
        if (gameObject.transform.name == "pipe2")
        {

            GameObject.Find("hand").transform.position = new Vector2(-2.30f, -1.58f);
            
        }
        if (gameObject.transform.name == "pipe3")
        {

            GameObject.Find("hand").transform.position = new Vector2(-2.09f, -1.57f);
           
        }
        if (gameObject.transform.name == "pipe4")
        {

            GameObject.Find("hand").transform.position = new Vector2(-1.81f, -1.49f);
           
        }
		if (gameObject.transform.tag == "c1_glass" )
		{
			
			GameObject.Find("hand").transform.position = new Vector2(-3.14f, -0.47f);
		}
		if (gameObject.transform.tag == "c2_glass" )
		{
			GameObject.Find("hand1").transform.position = new Vector2(3.35f, -0.68f);
		}

	}
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// Continuing the grab example, a cursor at world point (3,3) places the object at
		// (3.5,3.5).
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		if (null != ActionMoveEvent) ActionMoveEvent();
         // Each target test uses strict bounds on both axes, so a position exactly on an edge does
         // not count as a drop.
         if (gameObject.transform.name == "ice")
         {
            if (gameObject.transform.position.x > 1.88f)
            {
                if (gameObject.transform.position.x < 4.25f)
                {
                    if (gameObject.transform.position.y > -2f)
                    {
                        if (gameObject.transform.position.y < -0.38f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.69f);
                            GameObject.Find("ice").transform.localPosition = new Vector2(2.77f, -0.23f);
                            // Removing the component ends dragging for the ice. Because the
                            // component is gone by the time the button is released, the OnMouseUp
                            // reset never runs and the snapped position stays. The "on" button is
                            // enabled only after this point.
                            Destroy(GameObject.Find("ice").GetComponent<Drag>());
                            GameObject.Find("hand").transform.position = new Vector2(3.52f, 1.26f);
                            GameObject.Find("on").GetComponent<tk2dButton>().enabled = true;
                        }
                    }

                }

            }

         }
        // The four pipe pieces share the same target box. For example, pipe1 at (-2.5,-1.8)
        // satisfies -3.47 < -2.5 < -1.56 and -2.44 < -1.8 < -1.15, so it snaps to (-3.29,-2.69).
        if ( gameObject.transform.name == "pipe1")
        {
            if (gameObject.transform.position.x>-3.47f)
            {
                if (gameObject.transform.position.x < -1.56f)
                {
                    if (gameObject.transform.position.y > -2.44f)
                    {
                        if (gameObject.transform.position.y < -1.15f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.69f);
                            GameObject.Find("pipe1").transform.position = new Vector2(-3.29f, -2.69f);
                            Destroy(GameObject.Find("pipe1").GetComponent<Drag>() );
                            // Turning off this piece's collider and turning on pipe2's creates the
                            // order pipe1, pipe2, pipe3, pipe4. A piece whose collider stays off
                            // receives no mouse events.
                            GameObject.Find("pipe1").GetComponent<BoxCollider>().enabled = false;
                            GameObject.Find("pipe2").GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("hand").transform.position = new Vector2(-2.32f, -2.43f);
                        }
                    }
                }
            }


        }
        if (gameObject.transform.name == "pipe2")
        {
            if (gameObject.transform.position.x > -3.47f)
            {
                if (gameObject.transform.position.x < -1.56f)
                {
                    if (gameObject.transform.position.y > -2.44f)
                    {
                        if (gameObject.transform.position.y < -1.15f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.69f);
                            GameObject.Find("pipe2").transform.position = new Vector2(-2.959f, -2.786f);
                            Destroy(GameObject.Find("pipe2").GetComponent<Drag>());
                            GameObject.Find("pipe2").GetComponent<BoxCollider>().enabled = false;
                            GameObject.Find("pipe3").GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("hand").transform.position = new Vector2(-2.00f, -2.38f);
                        }
                    }
                }
            }


        }
        if (gameObject.transform.name == "pipe3")
        {
            if (gameObject.transform.position.x > -3.47f)
            {
                if (gameObject.transform.position.x < -1.56f)
                {
                    if (gameObject.transform.position.y > -2.44f)
                    {
                        if (gameObject.transform.position.y < -1.15f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.69f);
                            GameObject.Find("pipe3").transform.position = new Vector2(-2.441f, -2.694f);
                            Destroy(GameObject.Find("pipe3").GetComponent<Drag>());
                            GameObject.Find("pipe3").GetComponent<BoxCollider>().enabled = false;
                            GameObject.Find("pipe4").GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("hand").transform.position = new Vector2(-1.73f, -2.33f);
                        }
                    }
                }
            }


        }
        if (gameObject.transform.name == "pipe4")
        {
            if (gameObject.transform.position.x > -3.47f)
            {
                if (gameObject.transform.position.x < -1.56f)
                {
                    if (gameObject.transform.position.y > -2.44f)
                    {
                        if (gameObject.transform.position.y < -1.15f)
                        {
                            GameObject.Find("hand").transform.position = new Vector2(8f, -0.69f);
                            GameObject.Find("pipe4").transform.position = new Vector2(-1.64f, -2.557f);
                            Destroy(GameObject.Find("pipe4").GetComponent<Drag>());
                            GameObject.Find("pipe4").GetComponent<BoxCollider>().enabled = false;
                            // Only the last pipe starts the two cowfarmscript effects and enables
                            // the walve button. This step therefore runs only after all four
                            // pieces are in place.
                            GameObject.Find("main_obj").GetComponent<cowfarmscript>().cmp_prt.Play();
                            GameObject.Find("main_obj").GetComponent<cowfarmscript>().cmp.Play();
                            GameObject.Find("walve").GetComponent<tk2dButton>().enabled = true;
                            GameObject.Find("hand").transform.position = new Vector2(-0.83f, -2.26f);
                        }
                    }
                }
            }
           

        }
        // The two glass tags have separate target boxes and separate hand objects. c1_glass uses
        // hand, and c2_glass uses hand1.
        if (gameObject.transform.tag == "c1_glass")
        {
			if (gameObject.transform.position.x  >-4.66f  )
			{
				if (gameObject.transform.position.x < -2.15f )
				{
					if (gameObject.transform.position.y > -2.31f)
					{
						if(gameObject.transform.position.y<0.59f)
						{
							GameObject.Find("hand").transform.position=new Vector2(-8f,-0.68f);
							gameObject.transform.position =new Vector2(-3.47f,-1.04f);
							Destroy(gameObject.GetComponent<Drag>());
							// A completed c1_glass drop shows the juicescript home object and
							// plays the Gud and s_cmpl particle systems. A c2_glass drop only
							// snaps the glass into place.
							GameObject.Find("mainobj").GetComponent<juicescript>().home.SetActive(true);
							GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
							GameObject.Find("s_cmpl").GetComponent<ParticleSystem>().Play() ;
						
						}
					}
				}
			}
        }
		if (gameObject.transform.tag == "c2_glass")
		{
			if (gameObject.transform.position.x  >1.93f  )
			{
				if (gameObject.transform.position.x < 4.55f )
				{
					if (gameObject.transform.position.y > -2.31f)
					{
						if(gameObject.transform.position.y<0.86f)
						{
							GameObject.Find("hand1").transform.position=new Vector2(8f,-0.68f);
							gameObject.transform.position =new Vector2(3.12f,-0.95f);
							Destroy(gameObject.GetComponent<Drag>());
						
						
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// This handler runs only while the component still exists, which means only when the drag
	/// ended outside every target box.
	/// </summary>
	void OnMouseUp()
	{
		Cursor.visible = true;
		if (null != ActionUpEvent) ActionUpEvent();
        // The object returns to the position recorded in OnMouseDown. This depends on no other
        // drag having overwritten the shared field in between.
        gameObject.transform.position = GameManager.Instance.is_old_position;
        // This matches the scissor start in OnMouseDown, so the sound and animation play only
        // while the scissor is held.
        if (gameObject.transform.name == "scissor")
        {
            GameObject.Find("scisor").GetComponent<AudioSource>().Stop();
            GameObject.Find("scissor").GetComponent<Animator>().enabled = false;
        }
	}
}
