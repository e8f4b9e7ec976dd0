/*
 * Reads touch and button input each frame during gameplay and forwards it to the FPSController for
 * aim, movement and jumping, and to GunHanddle for shooting and zoom. Awake caches those sibling
 * components, and Start finds the GamePlayScript and Gun; Update and OnGUI need all of them. OnGUI
 * draws the zoom crosshair and the four touch controls unless the game is paused. The static
 * attack flag is set on shooting and cleared in Start.
 */
using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    public  GUISkin forSlider;
    private GunHanddle gunHanddle;
    private FPSController FPSmotor;
    public  TouchScreenVal touchMove;
    public  TouchScreenVal touchAim;
    public  TouchScreenVal touchShoot;
    public  TouchScreenVal touchZoom;
    public Texture2D ImgButton;
    public  static bool  attack;
    public  Texture      CrosshairZoom;
    public  Camera       NormalCamera;
    private int          i;
    public  static bool  slider;
    public  static float TouchSensMult = 0.05f;

    private Gun   gun;

    public GUITexture ShootTex                =   null;
    public GUITexture ZoomTex                 =   null;

    [HideInInspector]
    public GamePlayScript gameManagerScript;

    void Start()
    {
        gameManagerScript    =  GameObject.Find("GamePlayObject").GetComponent<GamePlayScript>();

        gun                 = FindObjectOfType(typeof(Gun)) as Gun;

        switch (PlayerPrefs.GetInt("Sensitivity"))
        {
            case 0:
                TouchSensMult = 0.05f;
                break;
            case 1:
                TouchSensMult = 0.05f;
                break;
            case 2:
                TouchSensMult = 0.05f;
                break;
            default:
                break;
        }
        
        Application.targetFrameRate                     = 60;
        Screen.lockCursor                               = true;
        // Cleared here, and set in Update whenever a shot is fired.
        attack										    = false;
    }

    void Awake()
    {
        FPSmotor                                        = GetComponent<FPSController>();
        gunHanddle                                      = GetComponent<GunHanddle>();
    }

	void Update()
	{
        if (gameManagerScript.isGamePlay)
        {
            FPSmotor.Holdbreath(0.0f);
            Vector2 aim = touchAim.OnDragDirection(true);
            // The vertical drag is negated before scaling, so a drag of (10, 4) becomes an aim of
            // (0.5, -0.2) at the 0.05 multiplier.
            FPSmotor.Aim(new Vector2(aim.x, -aim.y) * TouchSensMult);

            Vector2 move = touchMove.OnTouchDirection(false);
            // The stick's y becomes forward movement on z, and vertical motion is left at zero.
            FPSmotor.Move(new Vector3(move.x, 0.0f, move.y));

            FPSmotor.Jump(Input.GetButton("Jump"));

            if (touchShoot.OnTouchPress())
            {
                gunHanddle.Shoot();
                attack = true;
            }

            if (touchZoom.OnTouchRelease())
            {
                gunHanddle.Zoom();
            }

            // A negative slider axis steps zoom by -1 and a positive one by +1, once per frame;
            // zero leaves it unchanged.
            if (Input.GetAxis("Slider Value") < 0.0f)
            {
                gunHanddle.ZoomAdjust(-1);
            }

            if (Input.GetAxis("Slider Value") > 0.0f)
            {
                gunHanddle.ZoomAdjust(1);
            }
        }
	}
	void OnGUI()
    {
        GUI.depth = 1;
        if (!gameManagerScript.isPause)
        {
            if ((gun.Zooming) && (NormalCamera.camera.enabled))
            {
                // The square is Screen.width on each side and is shifted up by half the
                // width-height gap, so at 1920x1080 it spans y -420 to 1500, centered on the
                // screen.
                GUI.DrawTexture(new Rect(0, -(Screen.width - Screen.height) / 2, Screen.width, Screen.width), CrosshairZoom);
            }

            
                touchZoom.Draw();

                touchMove.Draw();

                touchAim.Draw();

                touchShoot.Draw();
        }
	}
}
