/*
 * Turns mouse and touch gestures into tutorial player actions in the same way as PlayerMovement,
 * with no keypad shortcuts, but each gesture acts only at one value of
 * GameManagerTutorial.playerIndexTutorial and then advances it: 1 sphere, 3 cube, 5 triangle, 7
 * rectangle, 9 left, 11 right, 13 dash. Lane moves, shape swaps and dashes go through the
 * GameManager lanes and prefabs and the LevelGeneratorTutorial.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovementTutorial : MonoBehaviour {
    private LevelGeneratorTutorial levelGeneration;
    private GameManagerTutorial gameManagerTutorial;

    //--

    private Transform playerTransform;

    public int indexPlayerPosition;

    // Dash
    private int screenWith;
    private float dashTime;
    private float dashTimer;
    /// <summary>
    /// Time.time of the last single release in the middle third; a second such release within 0.5 s
    /// of it makes a dash.
    /// </summary>
    private float lastTape;
    //--

    // Drag
    private bool tap;
    private bool swipeLeft, swipeRight, swipeSphere, swipeCube, swipeTriangle, swipeRectangle, swipeDash;
    private bool isLeft, isRight, isCenter;

    private bool isDraging = false;
    private Vector2 startTouch, swipeDelta;

    void Start() {
        gameManagerTutorial = FindObjectOfType<GameManagerTutorial>();
        levelGeneration = FindObjectOfType<LevelGeneratorTutorial>();
        playerTransform = GetComponent<Transform>();
        
        dashTime = GameManager.Instance.dashTime;

        // Move Exception
        if (transform.position.x == GameManager.Instance.objectPositions[0].position.x) {
            indexPlayerPosition = 0;
        } else if ( transform.position.x == GameManager.Instance.objectPositions[2].position.x) {
            indexPlayerPosition = 2;
        } else {
            indexPlayerPosition = 1;
        }
    }

    void Update() {

        // Death
        if (playerTransform.position.y <= -2.0f) {
            // Falling to y -2 or below removes the player; the rest of this Update still runs,
            // since Destroy takes effect at the end of the frame.
            Destroy(gameObject);
        }


        if (levelGeneration.isDash) {
            // The check runs before the decrement, so a dash ends on the first frame after the
            // timer reaches 0, and the laser speed is recomputed for normal play.
            if( dashTimer <= 0) {
                levelGeneration.isDash = false;
                levelGeneration.UpdateLaserBeamSpeed();
            }
            dashTimer -= Time.deltaTime;
        }

        screenWith = Screen.width;
        // Gesture flags describe this frame only; they are cleared before any input is read.
        tap = swipeLeft = swipeRight = swipeSphere = swipeCube = swipeTriangle = swipeRectangle = swipeDash = false;


        // Standalone Inputs
        if (Input.GetMouseButtonDown(0)) {
            tap = true;
            isDraging = true;
            startTouch = Input.mousePosition;

            // screenWith / 3 is integer division: at 1920 pixels wide the bounds are 640 and 1280,
            // so x < 640 is left, x >= 1280 is right and 640 < x < 1280 is center.
            if (startTouch.x < screenWith / 3) {
                isLeft = true;
            }
            

            if (startTouch.x >= (screenWith / 3) *2) {
                isRight = true;
            }

            if (startTouch.x > (screenWith / 3) && startTouch.x < (screenWith / 3) * 2) {
                isCenter = true;
            }

        } else if (Input.GetMouseButtonUp(0)) {

            // isCenter then check dash
            if (isCenter) {
                if (Input.mousePosition.x > screenWith / 3) {
                    if (Input.mousePosition.x < (screenWith / 3) * 2) {
                        if (Time.time < lastTape + 0.5f) {
                            swipeDash = true;
                        }
                        else {
                            lastTape = Time.time;
                        }
                    }
                }
            }

            isDraging = false;
            Reset();
        }

        // Mobile Inputs
        if (Input.touches.Length > 0) {
            if (Input.touches[0].phase == TouchPhase.Began) {
                tap = true;
                isDraging = true;
                startTouch = Input.touches[0].position;

                // Left position
                if (startTouch.x < screenWith / 3) {
                    isLeft = true;
                }

                // Right position
                if (startTouch.x >= (screenWith / 3) * 2) {
                    isRight = true;
                }


                // Center position
                if (startTouch.x > (screenWith / 3) && startTouch.x < (screenWith / 3) * 2) {
                    isCenter = true;
                }


            } else if (Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended) {

                // isCenter then check dash
                if (isCenter) {
                    if (Input.touches[0].position.x > screenWith / 3) {
                        if (Input.touches[0].position.x < (screenWith / 3) * 2) {
                            if (Time.time < lastTape + 0.5f) {
                                swipeDash = true;
                            }
                            else {
                                lastTape = Time.time;
                            }
                        }
                    }
                }



                isDraging = false;
                Reset();
            }
        }

        // While dragging, the delta from the press point is recomputed every frame, from the first
        // touch if there is one and otherwise from the held mouse.
        swipeDelta = Vector2.zero;
        if (isDraging) {
            // Mobile
            if (Input.touches.Length > 0) {
                swipeDelta = Input.touches[0].position - startTouch;
            } else if (Input.GetMouseButton(0)) {
                swipeDelta = (Vector2)Input.mousePosition - startTouch;
            }
        }

        // Did we pass deadzone
        if (swipeDelta.magnitude > 100) {
            float x = swipeDelta.x;
            float y = swipeDelta.y;

            if (Mathf.Abs(x) > Mathf.Abs(y)) {
                if (x < 0) {
                    swipeLeft = true;
                }
                else {
                    swipeRight = true;
                }
            } else {

                // Vertical swipes depend on the starting third: left gives cube for down and
                // sphere for up, right gives rectangle for down and triangle for up, and the
                // middle gives nothing.
                if (isLeft) {
                    if (y < 0) {
                        swipeCube = true;
                    }
                    else {
                        swipeSphere = true;
                    }

                } else if ( isRight) {

                    if (y < 0) {
                        swipeRectangle = true;
                    }
                    else {
                        swipeTriangle = true;
                    }
                }

            }



            // Reset ends the drag, so one long drag fires only a single swipe until the next
            // press.
            Reset();
        }

        // Condition swipe for tutorial
        if (swipeLeft && gameManagerTutorial.playerIndexTutorial == 9) {
            Left();
            gameManagerTutorial.playerIndexTutorial += 1;
        }

        if (swipeRight && gameManagerTutorial.playerIndexTutorial == 11) {
            Right();
            gameManagerTutorial.playerIndexTutorial += 1;
        }

        if (swipeCube && gameManagerTutorial.playerIndexTutorial == 3) {
            Cube();
            gameManagerTutorial.playerIndexTutorial += 1;
        }

        if (swipeRectangle && gameManagerTutorial.playerIndexTutorial == 7) {
            Rectangle();
            gameManagerTutorial.playerIndexTutorial += 1;
        }

        if (swipeSphere && gameManagerTutorial.playerIndexTutorial == 1) {
            Sphere();
            gameManagerTutorial.playerIndexTutorial += 1;
        }

        if (swipeTriangle && gameManagerTutorial.playerIndexTutorial == 5) {
            Triangle();
            gameManagerTutorial.playerIndexTutorial += 1;
        }

        // 13 is the highest step any gesture here checks; at any other value a double tap does
        // nothing.
        if (swipeDash && gameManagerTutorial.playerIndexTutorial == 13) {
            FrontDash();
            gameManagerTutorial.playerIndexTutorial += 1;
        }
    }

    private void UpdatePlayerPosition() {
        playerTransform.position = GameManager.Instance.objectPositions[indexPlayerPosition].position;
    }

    public void Left() {
        if (playerTransform.position.x > GameManager.Instance.objectPositions[0].position.x) {
            indexPlayerPosition -= 1;
            UpdatePlayerPosition();
        }
    }

    public void Right() {
        if (playerTransform.position.x < GameManager.Instance.objectPositions[2].position.x) {
            indexPlayerPosition += 1;
            UpdatePlayerPosition();
        }
    }

    public void FrontDash() {
        // Restarts the countdown at dashTime even while a dash is running, then has the tutorial
        // level generator recompute the laser speed.
        dashTimer = dashTime;
        levelGeneration.isDash = true;
        levelGeneration.UpdateLaserBeamSpeed();
    }

    public void Cube() {
        // Shape changes replace the object: the prefab at playersGO index 0, 2, 4 or 6 is spawned
        // here with that prefab's own rotation, and this object is destroyed.
        Instantiate(GameManager.Instance.playersGO[0], playerTransform.position, GameManager.Instance.playersGO[0].transform.rotation);
        Destroy(gameObject);
    }

    public void Rectangle() {
        Instantiate(GameManager.Instance.playersGO[2], playerTransform.position, GameManager.Instance.playersGO[2].transform.rotation);
        Destroy(gameObject);
    }

    public void Sphere() {
        Instantiate(GameManager.Instance.playersGO[4], playerTransform.position, GameManager.Instance.playersGO[4].transform.rotation);
        Destroy(gameObject);
    }

    public void Triangle() {
        Instantiate(GameManager.Instance.playersGO[6], playerTransform.position, GameManager.Instance.playersGO[6].transform.rotation);
        Destroy(gameObject);
    }

    /// <summary>
    /// Clears the press point, delta and third flags so the next gesture starts fresh; this frame's
    /// swipe flags stay set.
    /// </summary>
    private void Reset() {
        startTouch = swipeDelta = Vector2.zero;
        isDraging = false;
        isLeft = isRight = isCenter = false;
    }

    #region Property
    public Vector2 SwipeDelta {
        get {
            return swipeDelta;
        }
    }

    public bool SwipeLeft {
        get {
            return swipeLeft;
        }
    }

    public bool SwipeRight {
        get {
            return swipeRight;
        }
    }

    public bool SwipeSphere {
        get {
            return swipeSphere;
        }
    }

    public bool SwipeCube {
        get {
            return swipeCube;
        }
    }

    public bool SwipeTriangle {
        get {
            return swipeTriangle;
        }
    }

    public bool SwipeRectangle {
        get {
            return swipeRectangle;
        }
    }

    public bool SwipeDash {
        get {
            return swipeDash;
        }
    }

    #endregion


}
