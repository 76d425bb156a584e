/*
 * Exercises the level prop scripts by building bare GameObjects that carry a tag and a Collider,
 * attaching the script under test and filling only the fields it reads. Each script is then driven
 * either by stepping frames through Host or by sending OnTriggerEnter and OnTriggerExit messages
 * that carry the other object's Collider. Each test starts with Host.Reset, and tests that depend
 * on PlayerPrefs keys such as Selected_level or TruckSelected set them before the first frame is
 * stepped. Results are checked on activeSelf, animation state, camera values, transforms and the
 * shared render settings.
 */
using UnityEngine;
using Xunit;

// The level props, on the few objects each script reads, with triggers delivered as
// the engine delivers them.
public class PropTests
{
    /// <summary>
    /// Every object made here carries a Collider, because Enter and Exit fetch it with
    /// GetComponent&lt;Collider&gt; and pass it as the message argument.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged")
    {
        GameObject g = GameplayScene.Make(name);
        g.tag = tag;
        g.AddComponent<Collider>();
        return g;
    }

    static void Enter(GameObject trigger, GameObject other)
    {
        // SendMessage calls OnTriggerEnter on every script on the trigger object that defines it,
        // the same callback the engine raises for a trigger contact.
        trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    }

    static void Exit(GameObject trigger, GameObject other)
    {
        trigger.SendMessage("OnTriggerExit", other.GetComponent<Collider>());
    }

    /// <summary>
    /// Each call makes a new Player-tagged object, so a test's enter and exit need not use the same
    /// instance.
    /// </summary>
    static GameObject Player()
    {
        return Make("Player", "Player");
    }

    [Fact]
    public void CheckpostBarriersOpenForThePlayerAndCloseAfter()
    {
        Host.Reset();
        GameObject post = Make("Checkpost"), armyPost = Make("Army checkpost");
        CheckpostTrigger trigger = post.AddComponent<CheckpostTrigger>();
        trigger.CheckpostTriger1 = Make("Barrier 1");
        trigger.CheckpostTriger2 = Make("Barrier 2");
        Animation[] barriers = { trigger.CheckpostTriger1.AddComponent<Animation>(), trigger.CheckpostTriger2.AddComponent<Animation>() };
        armyPost.AddComponent<ArmyCheckPostTriger>().CheckpostTriger = Make("Army barrier");
        Animation armyBarrier = armyPost.GetComponent<ArmyCheckPostTriger>().CheckpostTriger.AddComponent<Animation>();
        Host.Frame(1f / 30);

        // An object tagged Traffic must leave the barriers idle; only the Player tag is expected
        // to open them.
        Enter(post, Make("Traffic", "Traffic"));
        Assert.False(barriers[0].IsPlaying("CheckpostOpenAnim"));
        Enter(post, Player());
        Enter(armyPost, Player());
        Assert.True(barriers[0].IsPlaying("CheckpostOpenAnim") && barriers[1].IsPlaying("CheckpostOpenAnim"));
        Assert.True(armyBarrier.IsPlaying("CheckpostAnim"));
        Exit(post, Player());
        Exit(armyPost, Player());
        // On exit, each post barrier plays CheckpostCloseAnim, while the army barrier's close clip
        // is named ChekpostCloseAnim.
        Assert.True(barriers[0].IsPlaying("CheckpostCloseAnim") && barriers[1].IsPlaying("CheckpostCloseAnim"));
        Assert.True(armyBarrier.IsPlaying("ChekpostCloseAnim"));
    }

    [Fact]
    public void BoxPickUpShowsTheBoxAndForkControlsOnce()
    {
        Host.Reset();
        GameObject pickup = Make("Box pickup");
        BoxPickUpTriger box = pickup.AddComponent<BoxPickUpTriger>();
        box.DummyBox = GameplayScene.Make("Box", null, false);
        box.ForkControls = GameplayScene.Make("Fork controls", null, false);

        // An untagged object is enough to trigger the pickup, which shows both objects and then
        // deactivates itself, so it cannot fire a second time.
        Enter(pickup, Make("Forklift"));
        Assert.True(box.DummyBox.activeSelf && box.ForkControls.activeSelf);
        Assert.False(pickup.activeSelf);
    }

    [Fact]
    public void CameraZoneBringsTheCameraCloseInsideAndFarAfter()
    {
        Host.Reset();
        GameObject zone = Make("Camera zone");
        RCC_Camera camera = GameplayScene.Make("Camera").AddComponent<RCC_Camera>();
        zone.AddComponent<CameraTriger>().rccCamera = camera;

        Enter(zone, Player());
        // Inside the zone the camera sits at distance 11 and height 4, and leaving restores 18 and
        // 9. Comparing arrays checks both values in one assertion.
        Assert.Equal(new[] { 11f, 4f }, new[] { camera.distance, camera.height });
        Exit(zone, Player());
        Assert.Equal(new[] { 18f, 9f }, new[] { camera.distance, camera.height });
    }

    [Fact]
    public void CargoOnTheTerrainFailsTheLevel()
    {
        Host.Reset();
        // Selected_level is set before Build and the first frame.
        PlayerPrefs.SetInt("Selected_level", 3);
        Gameplay_Script_Handler game = GameplayScene.Build();
        Host.Frame(1f / 30);
        GameObject cargo = Make("Cargo");
        cargo.AddComponent<CargoFallTriggerScript>().Gameplay_Script_handler = game;

        // Contact with an untagged object leaves the fail panel hidden; only the Terren tag is
        // expected to raise it.
        Enter(cargo, Make("Truck bed"));
        Assert.False(game.level_fail.activeSelf);
        Enter(cargo, Make("Ground", "Terren"));
        Assert.True(game.level_fail.activeSelf);
    }

    /// <summary>
    /// The path has 20 waypoints one unit apart along z, so a car stopped on a waypoint has a
    /// whole-number z equal to that waypoint's z.
    /// </summary>
    static SWS.splineMove TrafficCar(out TrafficCarController traffic)
    {
        GameObject car = Make("Traffic car");
        SWS.splineMove path = car.AddComponent<SWS.splineMove>();
        path.waypoints = new Vector3[20];
        for (int i = 0; i < 20; i++) path.waypoints[i] = new Vector3(0, 0, i);
        traffic = car.AddComponent<TrafficCarController>();
        traffic.tyre_1 = GameplayScene.Make("Tyre 1", car);
        traffic.tyre_2 = GameplayScene.Make("Tyre 2", car);
        traffic.tyre_3 = GameplayScene.Make("Tyre 3", car);
        traffic.tyre_4 = GameplayScene.Make("Tyre 4", car);
        GameplayScene.Make("Warning", car, false);
        return path;
    }

    /// <summary>
    /// Stepping one 1/30 s frame is a side effect of this check, so each call advances game time.
    /// </summary>
    static bool Moves(Transform car)
    {
        Vector3 before = car.position;
        Host.Frame(1f / 30);
        return car.position != before;
    }

    [Fact]
    public void TrafficSpinsItsTyresAndStopsAtARandomWaypointForThreeSeconds()
    {
        Host.Reset();
        SWS.splineMove path = TrafficCar(out TrafficCarController traffic);
        Host.Frame(1f / 30);
        // After one frame, each tyre's local x rotation reads 5 degrees, compared to two decimal
        // places.
        Assert.Equal(5, traffic.tyre_1.transform.localRotation.eulerAngles.x, 2);
        Assert.Equal(5, traffic.tyre_4.transform.localRotation.eulerAngles.x, 2);

        // The loop runs at most 150 frames (5 s at 1/30 s) and stops at the first frame without
        // movement. The body is empty because Moves itself advances time.
        for (int frame = 0; frame < 150 && Moves(path.transform); frame++) { }
        Vector3 stop = path.transform.position;
        // Precision 0 compares after rounding to whole units, so the stop must land on the current
        // waypoint.
        Assert.Equal(path.waypoints[path.currentPoint].z, stop.z, 0);
        // At 2.8 s after stopping, the car must be exactly in place. Another 0.3 s brings the
        // total to 3.1 s, past the three-second wait, so it moves again.
        Host.Run(2.8f);
        Assert.Equal(stop, path.transform.position);
        Host.Run(0.3f);
        Assert.True(Moves(path.transform));
    }

    [Fact]
    public void CharacterManagerStopsTrafficAndTurnsItsFirstChildOn()
    {
        Host.Reset();
        SWS.splineMove path = TrafficCar(out TrafficCarController traffic);
        path.gameObject.AddComponent<CharacterManagerController>();
        Host.Frame(1f / 30);
        GameObject other = Make("Other car", "Traffic"), walker = Make("Walker");
        Transform warning = path.transform.GetChild(0);

        Enter(path.gameObject, other);
        // A Traffic-tagged object entering halts the car for the frame that Moves steps, and turns
        // warning on.
        Assert.False(Moves(path.transform));
        Assert.True(warning.gameObject.activeSelf);
        // When the traffic object leaves, movement resumes but warning stays on.
        Exit(path.gameObject, other);
        Assert.True(warning.gameObject.activeSelf);
        Assert.True(Moves(path.transform));

        // Warning is switched off by hand so the walker's effect shows alone: an untagged walker
        // turns it on at enter and off at exit.
        warning.gameObject.SetActive(false);
        Enter(path.gameObject, walker);
        Assert.True(warning.gameObject.activeSelf);
        Exit(path.gameObject, walker);
        Assert.False(warning.gameObject.activeSelf);
    }

    [Fact]
    public void SceneryPicksCityOrOffroadPropsByLevelAndSwitchesOnThePlayer()
    {
        // Levels 1, 2 and 4 are expected to show city props and hide offroad props; levels 3 and 5
        // to 12 expect the reverse.
        for (int level = 1; level <= 12; level++)
        {
            Host.Reset();
            PlayerPrefs.SetInt("Selected_level", level);
            GameObject zone = Make("Offroad zone");
            OffroadPropsActive offroad = zone.AddComponent<OffroadPropsActive>();
            offroad.cityProps = GameplayScene.Make("City props", null, false);
            offroad.offroadProps = GameplayScene.Make("Offroad props", null, false);
            Host.Frame(1f / 30);
            bool city = level == 1 || level == 2 || level == 4;
            Assert.Equal(city, offroad.cityProps.activeSelf);
            Assert.Equal(!city, offroad.offroadProps.activeSelf);
        }

        // Both zones share the same two prop objects, so entering each zone in turn flips which
        // set is active.
        GameObject offroadZone = Make("Offroad zone");
        GameObject cityZone = Make("City zone");
        CityPropsActive back = cityZone.AddComponent<CityPropsActive>();
        back.cityProps = GameplayScene.Make("City props", null, false);
        back.offroadProps = GameplayScene.Make("Offroad props");
        OffroadPropsActive to = offroadZone.AddComponent<OffroadPropsActive>();
        to.cityProps = back.cityProps;
        to.offroadProps = back.offroadProps;

        Enter(cityZone, Player());
        Assert.True(back.cityProps.activeSelf && !back.offroadProps.activeSelf);
        Enter(offroadZone, Player());
        Assert.True(!back.cityProps.activeSelf && back.offroadProps.activeSelf);
    }

    [Fact]
    public void TruckColourFollowsTheSelectedTruck()
    {
        Material[] colors = { new Material(), new Material(), new Material() };
        // For TruckSelected 0 to 2, the body's material slot 6 and the back's slot 3 must hold the
        // very instance colors[truck]; Assert.Same checks reference identity, not equal contents.
        for (int truck = 0; truck <= 2; truck++)
        {
            Host.Reset();
            PlayerPrefs.SetInt("TruckSelected", truck);
            GameObject body = Make("Truck body"), back = Make("Truck back");
            // Seven and four slots make indexes 6 and 3 the last slot of each renderer.
            body.AddComponent<Renderer>().materials = new Material[7];
            back.AddComponent<Renderer>().materials = new Material[4];
            body.AddComponent<BackColor>().colors = colors;
            back.AddComponent<BackColorchange>().colors = colors;
            Host.Frame(1f / 30);
            Assert.Same(colors[truck], body.GetComponent<Renderer>().materials[6]);
            Assert.Same(colors[truck], back.GetComponent<Renderer>().materials[3]);
        }
    }

    [Fact]
    public void ArrowTurnsToItsTargetAndDropMovesForward()
    {
        Host.Reset();
        GameObject arrow = Make("Arrow"), target = Make("Spot"), drop = Make("Drop");
        arrow.AddComponent<Arrowm>().target = target.transform;
        // The target lies 50 units away at a 3:4:5 ratio on x and z, so an arrow facing it has
        // forward (30/50, 0, 40/50) = (0.6, 0, 0.8).
        target.transform.position = new Vector3(30, 0, 40);
        drop.AddComponent<DropMoveTo>();
        // A 90 degree turn about y points forward along +x, so one second of Host.Run is expected
        // to carry the drop from the origin to (1, 0, 0).
        drop.transform.eulerAngles = new Vector3(0, 90, 0);

        Host.Run(1);
        Assert.Equal(new Vector3(0.6f, 0, 0.8f), arrow.transform.forward);
        Assert.Equal(new Vector3(1, 0, 0), drop.transform.position);
    }

    [Fact]
    public void RainOnTheBikeLevelsTurnsOffTheDaylightAndOnTheRainCamera()
    {
        Material rain = new Material();
        // Level 1 keeps daylight and leaves the rain camera off; levels 2 and 8 switch daylight
        // off and the rain camera on.
        foreach (int level in new[] { 1, 2, 8 })
        {
            Host.Reset();
            PlayerPrefs.SetInt("Selected_level", level);
            SnowFalling weather = Make("Weather").AddComponent<SnowFalling>();
            weather.DirectionalLightDay = Make("Sun");
            weather.rainCamera = GameplayScene.Make("Rain camera", null, false);
            weather.rainSkybox = rain;
            Host.Frame(1f / 30);
            Assert.Equal(level != 1, weather.rainCamera.activeSelf);
            Assert.Equal(level == 1, weather.DirectionalLightDay.activeSelf);
        }
        // Checked once after the loop, with level 8 run last: the skybox is the rain material and
        // the ambient light's green channel is 0.5.
        Assert.Same(rain, RenderSettings.skybox);
        Assert.Equal(0.5f, RenderSettings.ambientLight.g);
    }
}
