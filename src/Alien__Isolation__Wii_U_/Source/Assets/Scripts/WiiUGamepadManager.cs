/*
 * Reads input from the Wii U GamePad and one additional controller on channel 0, and answers the
 * game's axis and action queries across all of them. Init loads the component and sets the mouse
 * sensitivity. After that, Update runs every frame: it refreshes the GamePad snapshot while the
 * GamePad is usable, and it probes channel 0 to refresh or clear the Remote, Pro, Classic and
 * Nunchuk references. GetAxis and GetGamePadInput map names to the matching stick or button on
 * every device, reading a missing device as zero or false. Button hits record
 * latestControllerInUse. That shared value decides which motor rumbles and whether a disconnection
 * pauses the game and shows a popup.
 */
using UnityEngine;

public class WiiUGamepadManager : MonoBehaviour {

    /// <summary>
    /// Set by Init to the component ResourceManager loads. The other state in this class is static
    /// and is refreshed by Update.
    /// </summary>
    private static WiiUGamepadManager instance;

    //define controllers
    public static WiiUGamePad gamePad;
    public static WiiURemote remote; // In this sample remote is assumed to be MotionPlus Expansion combined.
    /// <summary>
    /// Update refreshes these references each frame and sets all of them to null together whenever
    /// channel 0 reports NotConnected. Every reader in this class checks for null before using
    /// them.
    /// </summary>
    public static WiiUProController proController;
    public static WiiUClassic classicController;
    public static WiiUNunchuk nunchuck;

    /// <summary>
    /// Init applies this value to both axes of WiiUInput.mouseSensitivity.
    /// </summary>
    static float mouseSensitivity = 0.25f;

    /// <summary>
    /// screenTouched is true while the touch screen is held. screenTouchInquiry records that
    /// ScreenTouchDown has already reported the current touch, so each touch is reported only once.
    /// </summary>
    private static bool screenTouched;
    private static bool screenTouchInquiry;

    /// <summary>
    /// Seconds of frame time the GamePad has reported NoData without a break. Any status other than
    /// NoData or NotConnected resets it to zero.
    /// </summary>
    private static float gamePadTimeWithNoData;
    private static bool gamePadConnected;
    /// <summary>
    /// True after a successful channel 0 probe. AdditionalControllerExists uses it to spot the
    /// change to disconnected, and Rumble uses it to decide whether that motor can be driven.
    /// </summary>
    private static bool channelConnected;

    public enum GamePadSticks { Left, Right };
    public enum StickAxis { X, Y };

    /// <summary>
    /// Add GameObject as this component and save WiiUGamepadManager in manager
    /// instance
    /// </summary>
    public static void Init()
    {
        // WIIUManager.Awake calls this before any Update-driven state is used.
        instance = ResourceManager.LoadComponent<WiiUGamepadManager>("WiiUGamepadManager");
        WiiUInput.mouseSensitivity = new Vector2(mouseSensitivity, mouseSensitivity);
    }

    /// <summary>
    /// Starts at the same 0xFF value that AdditionalControllerExists seeds the probe with. It is
    /// overwritten only when a probe finds a controller.
    /// </summary>
    public static WiiUDevType controllerType = (WiiUDevType)0xFF;
    /// <summary>
    /// If GamePadExists returns false, gamePad is not refreshed and keeps its previous value. When
    /// the probe fails, all additional controllers are cleared and the method returns early.
    /// </summary>
    public void Update()
    {
        // Read input from GamePad.
        if (GamePadExists()) 
        {
            gamePad = WiiUInput.GetGamePad();
            // Must run after the snapshot refresh so the touch state reflects this frame's data.
            ScreenTouchDetection();
        }

        // Read input from additional controllers.
        if (!AdditionalControllerExists())
        {
            remote = null;
            proController = null;
            classicController = null;
            nunchuck = null;
            return;
        }

        remote = WiiUInput.GetRemote();
        proController = WiiUInput.GetProController();
        classicController = WiiUInput.GetClassic();
        nunchuck = WiiUInput.GetNunchuk();
    }

    //Rumble functions
    public static void Rumble(float intensity = 0)
    {
        // Intensity is reduced to on or off. Any nonzero value, even a negative one, becomes a
        // full 255 sample, so Rumble(0.3f) and Rumble(1f) feel the same, and 0 becomes 0.
        byte intensityOut = 255;
        if(intensity == 0)
            intensityOut = 0;

        // A one-sample signal, passed with a sample rate of 64 to whichever motor is chosen below.
        byte[] signal = new byte[] { intensityOut };
        int sampleRate = 64;

        // A connected channel 0 controller takes the rumble unless the GamePad was the last device
        // used. A negative intensity takes the false branch, so the signal is played with
        // ControlMotor switched off.
        if(channelConnected && latestControllerInUse != LatestControllerInUse.GamePad)
        {
            if(intensity > 0)
                WiiUInput.ControlMotor(0, true);
            else
                WiiUInput.ControlMotor(0, false);

            WiiUInput.PlayRumbleMotor(0, signal, sampleRate);          
            return;
        }

        // The GamePad motor is driven only when it is connected and was the last device used.
        // Otherwise the call does nothing.
        if(gamePadConnected && latestControllerInUse == LatestControllerInUse.GamePad)
        {
            gamePadState.ControlMotor(signal, sampleRate);
        }      
    }

    /// <summary>
    /// Stops both the GamePad motor and the channel 0 motor, whichever one Rumble last used.
    /// </summary>
    public static void StopRumble()
    {
        gamePadState.StopMotor();
        WiiUInput.ControlMotor(0, false);
    }

    /// <summary>
    /// Fetched from WiiUInput again on every access instead of being cached.
    /// </summary>
    private static WiiUGamePadState gamePadState
    {
        get { return WiiUInput.GamePadState(); }
    }

    /// <summary>
    /// Tracks the touch screen's press and release edges. Update calls it only while the GamePad is
    /// usable.
    /// </summary>
    private static void ScreenTouchDetection()
    {
        //Detect if the touchscreen has been touched
        if (gamePad.touch.touch == 1)
        {
            screenTouched = true;
        }

        //Detect if the screen has been released
        if (gamePad.touch.touch == 0 && screenTouched)
        {
            screenTouched = false;
            screenTouchInquiry = false;
        }
    }

    /// <summary>
    /// Returns true at most once per touch. The first call after a touch begins sets
    /// screenTouchInquiry, and later calls return false until the screen is released. A touch still
    /// held but not yet queried is reported on the next call.
    /// </summary>
    public static bool ScreenTouchDown()
    {
        if (screenTouched && !screenTouchInquiry)
        {
            screenTouchInquiry = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// NoData is tolerated for up to 0.5 s of accumulated time, and during that window the previous
    /// connection state is returned. After the limit, or on NotConnected, the GamePad is treated as
    /// disconnected. Time.deltaTime is scaled by Time.timeScale, so while PauseGame holds timeScale
    /// at 0.0001 the timer barely advances.
    /// </summary>
    private static bool GamePadExists()
    {

        WiiUGamePadError error = WiiUInput.GetGamePadError();
        if (error == WiiUGamePadError.NoData) 
        {
            // At 30 fps each frame adds about 0.033 s, so the 16th consecutive NoData frame is the
            // first to exceed 0.5.
            gamePadTimeWithNoData += Time.deltaTime;
            if (gamePadTimeWithNoData > 0.5f) // It has not connected yet.
            {
                DisconnectedGamePad();
                return false;
            }
            return gamePadConnected;
        } 
        else if (error == WiiUGamePadError.NotConnected) // GamePad is disconnected.
        {
            DisconnectedGamePad();
            return false;
        }

        gamePadTimeWithNoData = 0f;
        gamePadConnected = true;
        return true;
    }

    /// <summary>
    /// The pause and popup fire only on the change from connected, and only when the GamePad was
    /// the last device used. gamePadConnected is cleared afterwards, so repeated calls stay silent.
    /// </summary>
    private static void DisconnectedGamePad()
    {
        //if GamePad is being used and is disconnected
        if (gamePadConnected && latestControllerInUse == LatestControllerInUse.GamePad)
        {
            PauseGame();
            GlobalMessagePopup.DisplayMessage("Your Wii U GamePad has disconnected! Please re-connect and press the A button","OK");
        }

        gamePadConnected = false;
    }

    /// <summary>
    /// Stops vibration on index 0 and pauses all audio. It slows time to 0.0001 instead of 0, so
    /// code driven by Time.deltaTime keeps running, only very slowly.
    /// </summary>
    private static void PauseGame()
    {
        HapticsManager.StopVibration(0);
        AudioListener.pause = true;
        Time.timeScale = 0.0001f;
    }

    /// <summary>
    /// Probes channel 0 only, and any result other than NotConnected counts as connected. It is
    /// public and Update calls it every frame, so any caller can also trigger the disconnection
    /// popup.
    /// </summary>
    public static bool AdditionalControllerExists()
    {
        // Process of getting available controller
        WiiUDevType actualType = (WiiUDevType)0xFF;
        WiiUInputError result = WiiUInput.Probe(0, ref actualType);

        //Set controller type
        if (result != WiiUInputError.NotConnected)
        {
            // controllerType keeps the last successful probe's type after a disconnection. That
            // lets the popup name the lost device, and it lets PlayerIsUsingWiiMote still see the
            // old type.
            controllerType = actualType;

            //Generalized BOOL
            channelConnected = true;

            return true;
        }

        //if controller connection fails
        if (channelConnected && latestControllerInUse != LatestControllerInUse.GamePad)
        {
            channelConnected = false;
            PauseGame();
            GlobalMessagePopup.DisplayMessage("Your " + GetControllerName() + " was disconnected! Please re-connect or use your Wii U GamePad","OK");
        }

        return false;
    }

    /// <summary>
    /// Maps the last probed type to a display name. The W variants share names with their plain
    /// counterparts, and any type not listed falls back to the GamePad name.
    /// </summary>
    static string GetControllerName()
    {
        switch (controllerType)
        {
            case WiiUDevType.ProController:
                return "Wii U Pro Controller";

            case WiiUDevType.ClassicPro:
                return "Wii Remote with Classic Controller Pro";

            case WiiUDevType.ClassicProW:
                return "Wii Remote with Classic Controller Pro";

            case WiiUDevType.Mbc:
                return "Wii Remote with Nunchuk";

            case WiiUDevType.MbcW:
                return "Wii Remote with Nunchuk";

            case WiiUDevType.Remote:
                return "Wii Remote";

            case WiiUDevType.RemoteW:
                return "Wii Remote";
        }

        return "Wii U GamePad";
    }
    
    /// <summary>
    /// Zeroes any value whose magnitude is at most joystickDead (0.3), so 0.3 gives 0 while -0.31
    /// passes unchanged. Values above the threshold are not rescaled, so the output jumps from 0 to
    /// just over 0.3.
    /// </summary>
    public static float JoystickDeadZoneThreshold(float val)
    {
        //return earlier
        if (Mathf.Abs(val) > joystickDead)
            return val;

        return 0f;
    }

    /// <summary>
    /// Builds a digital axis from two action names, and the positive action wins if both are held,
    /// so Up and Down together give 1. The checks go through GetGamePadInput, so they can also
    /// change latestControllerInUse.
    /// </summary>
    public static float JoystickDpadButton(string positive, string negative)
    {
        if (GetGamePadInput(positive, input_manager.ButtonTypes.hold))
        {
            return 1.0f;
        }

        if (GetGamePadInput(negative, input_manager.ButtonTypes.hold))
        {
            return -1f;
        }

        return 0.0f;
    }

    /// <summary>
    /// Returns the element with the largest magnitude, keeping its sign, so {0.2, -0.7, 0.5} gives
    /// -0.7. Because the comparison is strict, ties keep the earliest index. An empty array throws
    /// at numbers[0].
    /// </summary>
    public static float GetLargestPositiveOrNegativeNumber(float[] numbers)
    {
        int largestNumberIndex = 0;

        for (int i = 0; i < numbers.Length; i++)
        {
            if (Mathf.Abs(numbers[largestNumberIndex]) < Mathf.Abs(numbers[i]))
            {
                largestNumberIndex = i;
            }
        }

        return numbers[largestNumberIndex];
    }
    
    /// <summary>
    /// Dead-zone threshold that JoystickDeadZoneThreshold applies to each axis separately.
    /// </summary>
    static float joystickDead = 0.3f;
    /// <summary>
    /// Combines one stick across all controllers by taking the strongest reading and then applying
    /// the dead zone. For example, GamePad 0.1 and Pro -0.6 give -0.6. The Nunchuk feeds only the
    /// left-stick names, and an unknown name returns 0. Axis reads never change
    /// latestControllerInUse.
    /// </summary>
    public static float GetAxis(string button)
    {
        switch (button)
        {
            case "Joystick X":

                return JoystickDeadZoneThreshold(WiiUGamepadManager.GetLargestPositiveOrNegativeNumber(new float[] {
                                                                                                       GetGamePadAxis(GamePadSticks.Right, StickAxis.X),
                                                                                                       GetProControllerAxis(GamePadSticks.Right, StickAxis.X),
                                                                                                       GetClassicControllerAxis(GamePadSticks.Right, StickAxis.X)
                                                                                                   }));

            case "Joystick Y":
                return JoystickDeadZoneThreshold(WiiUGamepadManager.GetLargestPositiveOrNegativeNumber(new float[] {
                                                                                                        GetGamePadAxis(GamePadSticks.Right, StickAxis.Y),
                                                                                                        GetProControllerAxis(GamePadSticks.Right, StickAxis.Y),
                                                                                                        GetClassicControllerAxis(GamePadSticks.Right, StickAxis.Y)
                                                                                               }));
            case "Joystick Horizontal":

                return JoystickDeadZoneThreshold(WiiUGamepadManager.GetLargestPositiveOrNegativeNumber(new float[] {
                                                                                                      GetGamePadAxis(GamePadSticks.Left, StickAxis.X),
                                                                                                      GetProControllerAxis(GamePadSticks.Left, StickAxis.X),
                                                                                                      GetClassicControllerAxis(GamePadSticks.Left, StickAxis.X),
                                                                                                      GetNunchuckAxis(StickAxis.X)
                                                                                               }));
            case "Joystick Vertical":

                return JoystickDeadZoneThreshold(WiiUGamepadManager.GetLargestPositiveOrNegativeNumber(new float[] {
                                                                                                      GetGamePadAxis(GamePadSticks.Left, StickAxis.Y),
                                                                                                      GetProControllerAxis(GamePadSticks.Left, StickAxis.Y),
                                                                                                      GetClassicControllerAxis(GamePadSticks.Left, StickAxis.Y),
                                                                                                      GetNunchuckAxis(StickAxis.Y)
                                                                                               }));
            // The DPad names are digital and skip the dead zone, returning only -1, 0 or 1.
            case "Joystick DPad Y":

                return JoystickDpadButton("Up", "Down");

            case "Joystick DPad X":

                return JoystickDpadButton("Right", "Left");
        }

        return 0.0f;
    }

    /// <summary>
    /// A null snapshot reads as 0. Any stick and axis pair not matched by the first three checks
    /// returns the right stick's Y value.
    /// </summary>
    private static float GetGamePadAxis(GamePadSticks stick, StickAxis axis)
    {
        if (gamePad == null)
            return 0f;

        //Left Stick X Axis
        if (stick == GamePadSticks.Left && axis == StickAxis.X)
            return gamePad.leftStick.x;

        //Left Stick Y Axis
        if (stick == GamePadSticks.Left && axis == StickAxis.Y)
            return gamePad.leftStick.y;

        //Right Stick X Axis
        if (stick == GamePadSticks.Right && axis == StickAxis.X)
            return gamePad.rightStick.x;
        
        //Right Stick Y Axis
        return gamePad.rightStick.y;
    }

    private static float GetProControllerAxis(GamePadSticks stick, StickAxis axis)
    {
        if (proController == null)
            return 0f;

        //Left Stick X Axis
        if (stick == GamePadSticks.Left && axis == StickAxis.X)
            return proController.leftStick.x;

        //Left Stick Y Axis
        if (stick == GamePadSticks.Left && axis == StickAxis.Y)
            return proController.leftStick.y;

        //Right Stick X Axis
        if (stick == GamePadSticks.Right && axis == StickAxis.X)
            return proController.rightStick.x;
        
        //Right Stick Y Axis
        return proController.rightStick.y;
    }

    private static float GetClassicControllerAxis(GamePadSticks stick, StickAxis axis)
    {
        if (classicController == null)
            return 0f;

        //Left Stick X Axis
        if (stick == GamePadSticks.Left && axis == StickAxis.X)
            return classicController.leftStick.x;

        //Left Stick Y Axis
        if (stick == GamePadSticks.Left && axis == StickAxis.Y)
            return classicController.leftStick.y;

        //Right Stick X Axis
        if (stick == GamePadSticks.Right && axis == StickAxis.X)
            return classicController.rightStick.x;
        
        //Right Stick Y Axis
        return classicController.rightStick.y;
    }

    /// <summary>
    /// The Nunchuk has a single stick, so only the axis is selected.
    /// </summary>
    private static float GetNunchuckAxis(StickAxis axis)
    {
        if (nunchuck == null)
            return 0f;

        //Left Stick X Axis
        if (axis == StickAxis.X)
            return nunchuck.stick.x;

        //Left Stick Y Axis          
        return nunchuck.stick.y;
    }

    /// <summary>
    /// Maps an action name to the matching button on each controller and ORs the results. The ||
    /// chain stops at the first hit, so only that controller becomes latestControllerInUse, and the
    /// GamePad is checked first. Some buttons serve several actions; for example, GamePad B gives
    /// both Crouch and Back, and Remote B gives both Back and Focus Flashlight. Names not listed
    /// return false.
    /// </summary>
    public static bool GetGamePadInput(string ID, input_manager.ButtonTypes pressType)
    {
        switch (ID)
        {
            case "Joystick Select":

                if (GamePadButtonPress(WiiUGamePadButton.A, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.A, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicA, pressType)
                    || RemoteButtonPress(WiiUButton.A, pressType))
                    return true;

                break;

            case "Crouch":

                if (GamePadButtonPress(WiiUGamePadButton.B, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.B, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicB, pressType))
                    return true;

                break;

            case "Back":

                if (GamePadButtonPress(WiiUGamePadButton.B, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.B, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicB, pressType)
                    || RemoteButtonPress(WiiUButton.B, pressType))
                    return true;

                break;

            case "Flashlight":

                if (GamePadButtonPress(WiiUGamePadButton.Y, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Y, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicY, pressType)
                    || RemoteButtonPress(WiiUButton.Down, pressType))
                    return true;

                break;

            case "Zoom":

                // Zoom accepts either of two GamePad buttons, the right stick click or X.
                if (GamePadButtonPress(WiiUGamePadButton.StickR, pressType)
                    || GamePadButtonPress(WiiUGamePadButton.X, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.X, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicX, pressType)
                    || RemoteButtonPress(WiiUButton.C, pressType))
                    return true;

                break;

            case "Focus Flashlight":

                if (GamePadButtonPress(WiiUGamePadButton.ZR, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.ZR, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicZR, pressType)
                    || RemoteButtonPress(WiiUButton.B, pressType))
                    return true;

                break;

            case "Joystick L":

                if (GamePadButtonPress(WiiUGamePadButton.L, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.L, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicL, pressType)
                    || RemoteButtonPress(WiiUButton.Left, pressType))
                    return true;

                break;

            case "Sprint":

                if (GamePadButtonPress(WiiUGamePadButton.ZL, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.ZL, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicZL, pressType)
                    || RemoteButtonPress(WiiUButton.Z, pressType))
                    return true;

                break;

            case "Sprint Alternative":

                // Sprint Alternative is bound only on the GamePad and the Pro Controller.
                if (GamePadButtonPress(WiiUGamePadButton.StickL, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.StickL, pressType))
                    return true;

                break;

            case "Interact":

                if (GamePadButtonPress(WiiUGamePadButton.R, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.R, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicR, pressType)
                    || RemoteButtonPress(WiiUButton.Right, pressType))
                    return true;

                break;

            case "Toggle HUD":

                if (GamePadButtonPress(WiiUGamePadButton.Minus, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Minus, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicMinus, pressType)
                    || RemoteButtonPress(WiiUButton.Minus, pressType))
                    return true;

                break;

            case "Show Menu":

                if (GamePadButtonPress(WiiUGamePadButton.Plus, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Plus, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicPlus, pressType)
                    || RemoteButtonPress(WiiUButton.Plus, pressType))
                    return true;

                break;

            case "Up":

                if (GamePadButtonPress(WiiUGamePadButton.Up, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Up, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicUp, pressType))
                    return true;

                break;

            case "Down":

                if (GamePadButtonPress(WiiUGamePadButton.Down, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Down, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicDown, pressType))
                    return true;

                break;

            case "Left":

                if (GamePadButtonPress(WiiUGamePadButton.Left, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Left, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicLeft, pressType))
                    return true;

                break;

            case "Right":

                if (GamePadButtonPress(WiiUGamePadButton.Right, pressType)
                    || ProControllerButtonPress(WiiUProControllerButton.Right, pressType)
                    || ClassicControllerButtonPress(WiiUButton.ClassicRight, pressType))
                    return true;
                
                break;
        }

        return false;
    }

    /// <summary>
    /// Each *ButtonPress method records its controller as latestControllerInUse on a hit. The
    /// matching Get*ButtonPress method only reads, so use it when a check must not change rumble
    /// routing or disconnection handling.
    /// </summary>
    public static bool GamePadButtonPress(WiiUGamePadButton button, input_manager.ButtonTypes pressType)
    {
        if (GetGamePadButtonPress(button, pressType))
        {
            latestControllerInUse = LatestControllerInUse.GamePad;
            return true;
        }

        return false;
    }

    /// <summary>
    /// The down type maps to GetButtonDown and up maps to GetButtonUp. Any other press type is
    /// treated as held and maps to GetButton.
    /// </summary>
    public static bool GetGamePadButtonPress(WiiUGamePadButton button, input_manager.ButtonTypes pressType)
    {
        if (gamePad == null)
            return false;

        //Single press
        if (pressType == input_manager.ButtonTypes.down)
            return gamePad.GetButtonDown(button);

        //Release Button
        if (pressType == input_manager.ButtonTypes.up)
            return gamePad.GetButtonUp(button);

        //Held
        return gamePad.GetButton(button);
    }

    public static bool ProControllerButtonPress(WiiUProControllerButton button, input_manager.ButtonTypes pressType)
    {
        if (GetProControllerButtonPress(button, pressType))
        {
            latestControllerInUse = LatestControllerInUse.ProController;
            return true;
        }

        return false;
    }

    public static bool GetProControllerButtonPress(WiiUProControllerButton button, input_manager.ButtonTypes pressType)
    {
        if (proController == null)
            return false;

        //Single press
        if (pressType == input_manager.ButtonTypes.down)
            return proController.GetButtonDown(button);

        //Release Button
        if (pressType == input_manager.ButtonTypes.up)
            return proController.GetButtonUp(button);

        //Held
        return proController.GetButton(button);
    }

    public static bool ClassicControllerButtonPress(WiiUButton button, input_manager.ButtonTypes pressType)
    {
        if (GetClassicControllerButtonPress(button, pressType))
        {
            latestControllerInUse = LatestControllerInUse.ClassicController;
            return true;
        }

        return false;
    }

    public static bool GetClassicControllerButtonPress(WiiUButton button, input_manager.ButtonTypes pressType)
    {
        if (classicController == null)
            return false;

        //Single press
        if (pressType == input_manager.ButtonTypes.down)
            return classicController.GetButtonDown(button);

        //Release Button
        if (pressType == input_manager.ButtonTypes.up)
            return classicController.GetButtonUp(button);

        //Held
        return classicController.GetButton(button);
    }

    public static bool RemoteButtonPress(WiiUButton button, input_manager.ButtonTypes pressType)
    {
        if (GetRemoteButtonPress(button, pressType))
        {
            latestControllerInUse = LatestControllerInUse.Remote;
            return true;
        }

        return false;
    }

    public static bool GetRemoteButtonPress(WiiUButton button, input_manager.ButtonTypes pressType)
    {
        if (remote == null)
            return false;

        //Single press
        if (pressType == input_manager.ButtonTypes.down)
            return remote.GetButtonDown(button);

        //Release Button
        if (pressType == input_manager.ButtonTypes.up)
            return remote.GetButtonUp(button);

        //Held
        return remote.GetButton(button);
    }

    /// <summary>
    /// Mouse X motion above 0.2 marks the Remote as latest. If there is none, right stick X above
    /// 0.2 marks the GamePad, and with neither the previous value stands. Returns true only for the
    /// plain or Nunchuk Remote types while the GamePad is not latest, so Pro or Classic types
    /// return false.
    /// </summary>
    public static bool PlayerIsUsingWiiMote()
    { 
        //Mouse movement
        if(Mathf.Abs(Input.GetAxisRaw("Mouse X")) > 0.2f)
            latestControllerInUse = LatestControllerInUse.Remote;
        else if(Mathf.Abs(GetGamePadAxis(WiiUGamepadManager.GamePadSticks.Right, StickAxis.X)) > 0.2f)
            latestControllerInUse = LatestControllerInUse.GamePad;

        return (controllerType == WiiUDevType.Remote || controllerType == WiiUDevType.Mbc || controllerType == WiiUDevType.MbcW || controllerType == WiiUDevType.RemoteW) && latestControllerInUse != LatestControllerInUse.GamePad;
    }

    public enum LatestControllerInUse
    {
        GamePad,
        ProController,
        Remote,
        ClassicController
    };

    /// <summary>
    /// Shared by rumble routing, disconnection handling and PlayerIsUsingWiiMote. It starts as
    /// GamePad, the first enum value.
    /// </summary>
    public static LatestControllerInUse latestControllerInUse;
}
