/*
 * Turns and walks a soldier relative to the main camera, using four direction keys looked up by
 * name in a dictionary taken from a KeysController. Each frame, Update derives eight target yaws
 * from the camera's yaw, wraps them into the 0 to 360 range, and clears walking when a direction
 * key is released. Each fixed step, Move passes the walking flag to the animator and a local
 * translation. It then picks the target for the held keys and turns 10 degrees toward it, taking
 * the shorter way round, until the yaw is within 10 degrees. The two callbacks share state only
 * through fields, so Move works with the headings stored by the most recent Update.
 */
using UnityEngine;

public class SoldierMovement : MonoBehaviour
{
    public float speed;
    Camera cam;
    public float rotSpeed;    
    /// <summary>
    /// Must carry a KeysController. Start reads its keys through this reference, so it has to be
    /// assigned before play begins or Start fails.
    /// </summary>
    public GameObject keyBindManager;
    /// <summary>
    /// Indexed with the names Right, Left, Up and Down every frame and fixed step, and a missing
    /// name throws KeyNotFoundException. It is the same dictionary object the controller held at
    /// Start, so edits to its entries take effect here, but a different dictionary assigned to the
    /// controller later is not seen.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, KeyCode> keys;

    /// <summary>
    /// Yaws in degrees as Unity reports them through eulerAngles, in the 0 to 360 range, refreshed
    /// at the top of every Update.
    /// </summary>
    private float YRotCamera;
    private float YRotPlayer;
    /// <summary>
    /// This field and the seven after it are target yaws for the player. D is used when only Right
    /// is held, A for Left, W for Up, S for Down, and DW, DS, AW and AS for the two-key diagonals.
    /// Each is the camera yaw plus a fixed offset and lies in 0 to 360 once Between0and360 has run.
    /// </summary>
    private float PlayerRotD;
    private float PlayerRotA;
    private float PlayerRotW;
    private float PlayerRotS;
    private float PlayerRotDW;
    private float PlayerRotDS;
    private float PlayerRotAW;
    private float PlayerRotAS;
    /// <summary>
    /// Recomputed in every branch of Move. It is false when the yaw is already inside the target
    /// window or walking was cancelled, and the rotation blocks turn only while it is true.
    /// </summary>
    bool RotationActivator;

    /// <summary>
    /// Read at the top of Move before any key is checked, so a value set in one fixed step first
    /// moves the soldier in the next. Move sets it for held keys; StopWalking and the opposing-key
    /// pairs clear it.
    /// </summary>
    bool walking;
    Animator anim;
    
    void Start()
    {
        // The Animator and main camera are fetched once. If either is missing, Move or Update will
        // throw on every call.
        anim = GetComponent<Animator>();
        cam = Camera.main;
        keys = keyBindManager.GetComponent<KeysController>().keys;
    }
    void Update()
    {
        // Both yaws are read fresh each frame, so rotating the camera shifts every target at once,
        // and a held key keeps re-aiming the soldier at the new camera-relative direction.
        YRotCamera = cam.transform.rotation.eulerAngles.y;
        YRotPlayer = transform.rotation.eulerAngles.y;
        // The offsets suit a soldier that walks along its local -X axis. With camera yaw c, yaw
        // c+180 points -X along the camera's right, c+90 along its forward, c along its left and
        // c-90 backward, and the plus or minus 45 and 135 values give the diagonals. Example:
        // camera yaw 30 gives D 210, W 120 and S -60, which wraps to 300.
        PlayerRotD = YRotCamera + 180;
        PlayerRotA = YRotCamera;
        PlayerRotW = YRotCamera + 90;
        PlayerRotS = YRotCamera - 90;
        PlayerRotDW = YRotCamera + 135;
        PlayerRotDS = YRotCamera - 135;
        PlayerRotAW = YRotCamera + 45;
        PlayerRotAS = YRotCamera - 45;
        // Wrapping must follow all eight sums, because Move compares them with YRotPlayer, which
        // is never below 0 or above 360.
        Between0and360();
        StopWalking();
    }
    void FixedUpdate()
    {
        // Turning and walking happen here, so their rates are per fixed step: 10 degrees of yaw
        // and 0.1 units of travel per physics tick, regardless of frame rate.
        Move();
    }
    void Move()
    {
        // The animator flag and translation use the walking value left by the previous step or by
        // StopWalking. The key checks below only prepare the next step.
        anim.SetBool("IsWalking", walking);
        if (walking)
        {
            // Moves 0.1 units along the soldier's own -X axis, since Translate defaults to local
            // space. This is why every target heading is offset so that -X faces the wanted
            // direction.
            transform.Translate(-0.1f,0f,0f);
        }
        // The key blocks run in the order Right, Left, Up, Down. Diagonals are turned in the Right
        // and Left blocks. The Up and Down blocks return when a side key is also held, and
        // opposing pairs clear walking and return, so with one or two keys held at most one
        // rotation branch runs per step.
        if (Input.GetKey(keys["Right"]))
        {//right
            
            // Right with Up: the target is DW, measured against its opposite AS, 180 degrees away.
            // Together they split the circle into a half that turns positive and a half that turns
            // negative.
            if (Input.GetKey(keys["Right"]) && Input.GetKey(keys["Up"]))
            {
                walking = true;
                // The window is open on both sides and 20 degrees wide, so a 10-degree step cannot
                // jump over it, and the turn ends on the step that enters it.
                if (PlayerRotDW - 10 < YRotPlayer && PlayerRotDW + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation right and forward");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }
                if (PlayerRotDW < PlayerRotAS && RotationActivator)//Angle up right is lesser than angle of left backward and angle is inside 0°-360°
                {
                    // Case where the target is below its opposite. The soldier turns positive when
                    // the yaw is at or past the opposite or still below the target, and negative
                    // when it lies between them, so it takes the arc of 180 degrees or less.
                    // Example: camera yaw 250 gives DW 25 and AS 205. From yaw 300 it turns +10
                    // through 360 and stops at 20 after 8 steps; from yaw 100 it turns -10 and
                    // stops at 30 after 7 steps.
                    if (PlayerRotAS <= YRotPlayer || PlayerRotDW > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotAS > YRotPlayer && PlayerRotDW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotDW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotDW > PlayerRotAS && RotationActivator)//Une grande plage d'angle ne passe pas par 0°-360°
                {
                    // Case where the target is above its opposite. Yaws from the opposite up to
                    // the target turn positive; the rest turn negative and may wrap below 0.
                    // Example: camera yaw 100 gives DW 235 and AS 55. From yaw 10 it turns -10
                    // through 0 to 350 and on down to 240, stopping after 13 steps.
                    if (PlayerRotAS <= YRotPlayer && PlayerRotDW > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotAS > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotDW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }

            }
            else if (Input.GetKey(keys["Right"]) && Input.GetKey(keys["Down"]))
            {
                // Right with Down: the same scheme, with target DS against opposite AW.
                walking = true;
                if (PlayerRotDS - 10 < YRotPlayer && PlayerRotDS + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation right and backward");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotDS < PlayerRotAW && RotationActivator)//L'angle de droite arrière est plus petit que l'angle de gauche avant et l'angle est inclus entre 0°-360°
                {
                    if (PlayerRotAW <= YRotPlayer || PlayerRotDS > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotAW > YRotPlayer && PlayerRotDS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotDS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotDS > PlayerRotAW && RotationActivator)//L'angle peut aller au delà de 360° mais l'angle reste dans le diapo 0°-360°
                {
                    if (PlayerRotAW <= YRotPlayer && PlayerRotDS > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotAW > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotDS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }
            else if (Input.GetKey(keys["Right"]) && Input.GetKey(keys["Left"])) 
            {
                // Right and Left together cancel. Walking stops, and returning here skips the
                // Left, Up and Down blocks for this step.
                walking=false;
                RotationActivator = false;
                return;
            }
            else
            {
                // Right alone: target D against opposite A, which is the camera yaw itself.
                walking = true;

                if (PlayerRotD - 10 < YRotPlayer && PlayerRotD + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation right");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotD < PlayerRotA && RotationActivator)//L'angle de droite est plus petit que l'angle de gauche et l'angle est inclus entre 0°-360°
                {
                    // Example: camera yaw 300 gives D 120 and A 300. Yaw 200 lies between them, so
                    // it turns -10 and stops at 120 after 8 steps.
                    if (PlayerRotA <= YRotPlayer || PlayerRotD > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotA > YRotPlayer && PlayerRotD < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotD < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotD > PlayerRotA && RotationActivator)//L'angle peut aller au delà de 360° mais l'angle reste dans le diapo 0°-360°
                {

                    if (PlayerRotA <= YRotPlayer && PlayerRotD > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotA > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotD < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }

        }
        // Left block. Right and Left held together never reach it, because the Right block has
        // already returned.
        if (Input.GetKey(keys["Left"]))
        {//left
            
            if (Input.GetKey(keys["Left"]) && Input.GetKey(keys["Up"]))
            {
                // Left with Up: target AW against opposite DS, using the same two cases as the
                // Right block.
                walking= true;
                if (PlayerRotAW - 10 < YRotPlayer && PlayerRotAW + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation left and forward");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotAW < PlayerRotDS && RotationActivator)
                {
                    if (PlayerRotDS <= YRotPlayer || PlayerRotAW > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotDS > YRotPlayer && PlayerRotAW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotAW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotAW > PlayerRotDS && RotationActivator)
                {
                    if (PlayerRotDS <= YRotPlayer && PlayerRotAW > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotDS > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotAW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }
            else if (Input.GetKey(keys["Left"]) && Input.GetKey(keys["Down"]))
            {
                // Left with Down: target AS against opposite DW.
                walking=true;
                if (PlayerRotAS - 10 < YRotPlayer && PlayerRotAS + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation left and backward");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotAS < PlayerRotDW && RotationActivator)
                {
                    if (PlayerRotDW <= YRotPlayer || PlayerRotAS > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotDW > YRotPlayer && PlayerRotAS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotAS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotAS > PlayerRotDW && RotationActivator)
                {
                    if (PlayerRotDW <= YRotPlayer && PlayerRotAS > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotDW > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotAS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }
            else
            {
                // Left alone: target A, the raw camera yaw, which needs no wrapping, against
                // opposite D.
                walking = true;

                if (PlayerRotA - 10 < YRotPlayer && PlayerRotA + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation left");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotA < PlayerRotD && RotationActivator)
                {
                    if (PlayerRotD <= YRotPlayer || PlayerRotA > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotD > YRotPlayer && PlayerRotA < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotA < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotA > PlayerRotD && RotationActivator)
                {
                    if (PlayerRotD <= YRotPlayer && PlayerRotA > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotD > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotA < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }
        }
        if (Input.GetKey(keys["Up"]))
        {//up
            if (Input.GetKey(keys["Up"]) && Input.GetKey(keys["Right"]))
            {
                // Up with a side key was already turned toward the diagonal in the Right or Left
                // block. Returning keeps the plain-forward turn below from also running and skips
                // the Down block.
                return;
            }
            else if (Input.GetKey(keys["Up"]) && Input.GetKey(keys["Left"]))
            {
                return;
            }
            else if (Input.GetKey(keys["Up"]) && Input.GetKey(keys["Down"]))
            {
                // Up and Down cancel in the same way as Right and Left, and this return also skips
                // the Down block.
                walking=false;
                RotationActivator = false;
                return;
            }
            else 
            {
                // Up alone: target W against opposite S.
                walking= true;
                if (PlayerRotW - 10 < YRotPlayer && PlayerRotW + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation forward");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotW < PlayerRotS && RotationActivator)
                {
                    if (PlayerRotS <= YRotPlayer || PlayerRotW > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotS > YRotPlayer && PlayerRotW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotW > PlayerRotS && RotationActivator)//L'angle peut aller au delà de 360° mais l'angle reste dans le diapo 0°-360°
                {
                    if (PlayerRotS <= YRotPlayer && PlayerRotW > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotS > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotW < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }
        }
        if (Input.GetKey(keys["Down"]))
        {//down
            // Down with a side key was already turned toward the backward diagonal in the Right or
            // Left block, so nothing more is done this step.
            if (Input.GetKey(keys["Down"]) && Input.GetKey(keys["Right"]))
            {
                return;
            }
            else if (Input.GetKey(keys["Down"]) && Input.GetKey(keys["Left"]))
            {
                return;
            }
            else 
            {
                // Down alone: target S against opposite W.
                walking = true;
                if (PlayerRotS - 10 < YRotPlayer && PlayerRotS + 10 > YRotPlayer)
                {
                    Debug.Log("No more rotation backward");
                    RotationActivator = false;
                }
                else
                {
                    RotationActivator = true;
                }

                if (PlayerRotS < PlayerRotW && RotationActivator)
                {
                    if (PlayerRotW <= YRotPlayer || PlayerRotS > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotW > YRotPlayer && PlayerRotS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("Rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur1");
                    }
                }

                if (PlayerRotS > PlayerRotW && RotationActivator)
                {
                    if (PlayerRotW <= YRotPlayer && PlayerRotS > YRotPlayer)
                    {
                        transform.Rotate(0f, 10f, 0f);
                        Debug.Log("rotation vers la droite");
                    }
                    else if (PlayerRotW > YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else if (PlayerRotS < YRotPlayer)
                    {
                        transform.Rotate(0f, -10f, 0f);
                        Debug.Log("rotation vers la gauche");
                    }
                    else
                    {
                        Debug.Log("Erreur2");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Brings each sum back into 0 to 360 with a single correction. One is enough because the
    /// camera yaw is in 0 to 360 and the offsets lie between -135 and +180. Only D, W, DW and AW
    /// can exceed 360, only S, DS and AS can drop below 0, and A is left untouched. Example: camera
    /// yaw 300 gives DW 435, reduced to 75.
    /// </summary>
    void Between0and360()
    {
        if (PlayerRotD > 360)
        {
            PlayerRotD -= 360;
        }
        if (PlayerRotW > 360)
        {
            PlayerRotW -= 360;
        }
        if (PlayerRotS < 0)
        {
            PlayerRotS += 360;
        }
        if (PlayerRotDW > 360)
        {
            PlayerRotDW -= 360;
        }
        if (PlayerRotDS < 0)
        {
            PlayerRotDS += 360;
        }
        if (PlayerRotAW > 360)
        {
            PlayerRotAW -= 360;
        }
        if (PlayerRotAS < 0)
        {
            PlayerRotAS += 360;
        }
    }

    /// <summary>
    /// Runs in Update because GetKeyUp is true only during the frame the key is released. The keys
    /// that the dictionary binds to Right, Left, Up and Down end walking here, as Move reads them.
    /// </summary>
    void StopWalking()
    {
        // Each released key clears both flags. If another direction key is still held, the next
        // Move sets walking again, but that step's translation is skipped because the flag was
        // false when Move began.
        if (Input.GetKeyUp(keys["Right"]))
        {
            RotationActivator = false;
            walking = false;
        }
        if (Input.GetKeyUp(keys["Left"]))
        {
            RotationActivator = false;
            walking = false;
        }
        if (Input.GetKeyUp(keys["Up"]))
        {
            RotationActivator = false;
            walking = false;
        }
        if (Input.GetKeyUp(keys["Down"]))
        {
            RotationActivator = false;
            walking = false;
        }
    }
}
