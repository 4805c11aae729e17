/*
 * Runs the world behaviour tests of the game inside a simulated engine. Each test resets the
 * engine through TestGame.Fresh, then either loads a scene or builds objects through Scenes,
 * advances time with Host.Frame or Host.Run, and asserts on component, animator and PlayerPrefs
 * state. The tests share PlayerPrefs, the Random seed and NotificationCenter.DefaultCenter, so
 * each test seeds or sets these before loading or building. Several tests end by requiring that
 * Host.errors stayed empty.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Counts the BusPeopleGoInOver notifications it receives once it is registered as an observer
    /// in the bus test.
    /// </summary>
    class Listener : MonoBehaviour
    {
        public int posts;

        /// <summary>
        /// Nothing calls this method directly; it is reached only through the name string
        /// registered with the NotificationCenter, so that name and this method's name must stay
        /// the same.
        /// </summary>
        void BusPeopleGoInOver()
        {
            posts++;
        }
    }

    /// <summary>
    /// Compares all four badges in one array, in the order paint, tyre, upgrade, buy, so a failure
    /// shows the whole pattern at once.
    /// </summary>
    static void Badges(GarageUnlockCheck check, bool paint, bool tyre, bool upgrade, bool buy)
    {
        Assert.Equal(new[] { paint, tyre, upgrade, buy }, new[] { check.paintUnlockAvailable.activeSelf, check.tyreUnlockAvailable.activeSelf, check.upgradeAvailable.activeSelf, check.buyCarAvailable.activeSelf });
    }

    [Fact]
    public void GarageBadgesFollowTheMoney()
    {
        TestGame.Fresh();
        TestGame.Load("Garage");
        GarageUnlockCheck check = Object.FindObjectOfType<GarageUnlockCheck>();
        // 500 at start: car1's paint 200, wheel 300 and upgrade 500, but car2 costs 2000
        Badges(check, true, true, true, false);
        // Money 100 is below every price, so all badges should go off. Each change of money is
        // followed by Host.Run so the check has time to refresh before the badges are read.
        Main.Sington().GetUserData().money = 100;
        Host.Run(0.3f);
        Badges(check, false, false, false, false);
        Main.Sington().GetUserData().money = 2000;
        Host.Run(0.3f);
        Badges(check, true, true, true, true);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void GarageBadgesSkipTopLevelUnlockedCarsAndItemsOfALockedCar()
    {
        TestGame.Fresh();
        // These prefs are set before the load so that the saved user data is read with 99999 money
        // and car1 already at level 5.
        PlayerPrefs.SetInt("UserData_money", 99999);
        PlayerPrefs.SetInt("car1_nowLevel", 5);
        TestGame.Load("Garage");
        GarageUnlockCheck check = Object.FindObjectOfType<GarageUnlockCheck>();
        // With car1 at top level, only the upgrade badge stays off; paint, tyre and buy still
        // show.
        Badges(check, true, true, false, true);
        // Selecting index 1 moves the check to a car that is still locked, so its paint, tyre and
        // upgrade badges go off while buy stays on.
        check.targetGarage.nowIndex = 1;
        Host.Run(0.3f);
        Badges(check, false, false, false, true);
        for (int i = 2; i <= 8; i++)
        {
            // The key is spelled "_isunlcok" exactly as the saved data uses it. Once cars 2 to 8
            // are unlocked there is nothing left to buy, and the selected car now shows its item
            // badges.
            PlayerPrefs.SetInt("car" + i + "_isunlcok", 1);
        }
        Host.Run(0.3f);
        Badges(check, true, true, true, false);
        // An empty car list yields false even with ample money.
        Assert.False(check.CheckBuyCar(new System.Collections.Generic.List<GameDataEditor.GDECarData>(), 99999));
    }

    [Fact]
    public void GaragePersonHoldsOneGestureAndFacesAwayFromTheCamera()
    {
        TestGame.Fresh();
        // A fixed seed makes the gesture sequence repeat from run to run.
        Random.InitState(3);
        TestGame.Load("Garage");
        GaragePeopleAI person = Object.FindObjectOfType<GaragePeopleAI>();
        Animator animator = person.GetComponent<Animator>();
        // Exactly one gesture bool is set on the animator at any time.
        string first = Assert.Single(person.AnimParameters, p => animator.GetBool(p));
        bool changed = false;
        // Six steps of 1.5 s cover 9 s, and the gesture must change at least once in that time.
        for (int i = 0; i < 6; i++)
        {
            Host.Run(1.5f);
            changed |= Assert.Single(person.AnimParameters, p => animator.GetBool(p)) != first;
        }
        Assert.True(changed);
        Assert.Equal(new Vector3(0, 0, 1), person.transform.forward);
        // The default direction faces +z, and a direction of -1 turns the person to face -z.
        person.direction = -1;
        Host.Run(0.2f);
        Assert.Equal(new Vector3(0, 0, -1), person.transform.forward);
    }

    /// <summary>
    /// Every tile is entered from (0,-1). Kind 0 exits at (0,1), kind 1 at (1,0), and kind 2 at
    /// (-1,0); for example, i % 3 at the tile loop cycles straight, right, left.
    /// </summary>
    static Map Tile(string name, int kind)
    {
        Map map = Host.AsPrefab(Scenes.Obj(name)).AddComponent<Map>();
        map.openings = new[] { new Vector2(0, -1), kind == 0 ? new Vector2(0, 1) : new Vector2(kind == 1 ? 1 : -1, 0) };
        return map;
    }

    /// <summary>
    /// A lot is a straight tile with a ParkingLotControl child, so AssertRoad can check which tile
    /// the lot's parent is.
    /// </summary>
    static Map Lot(string name)
    {
        Map map = Tile(name, 0);
        Scenes.Add<ParkingLotControl>("Lot", map.transform);
        return map;
    }

    // Start at the origin, the first tile at (0, 130), each next one 130 along the tile's exit,
    // the end tile facing back along the last exit.
    static void AssertRoad(System.Collections.Generic.List<Map> maps, ParkingLotControl start, ParkingLotControl end)
    {
        Assert.Equal(Vector3.zero, maps[0].transform.position);
        Assert.Equal(new Vector3(0, 0, 130), maps[1].transform.position);
        for (int i = 1; i < maps.Count - 1; i++)
        {
            Vector3 step = maps[i + 1].transform.position - maps[i].transform.position;
            Assert.Equal(130f, step.magnitude, 3);
            // The outMapVec is the exit in the x-z plane. An exit of (1,0), for example, puts the
            // next tile 130 units along +x.
            Assert.Equal(maps[i].outMapVec * 130, new Vector2(step.x, step.z));
        }
        Vector2 last = maps[maps.Count - 2].outMapVec;
        // The end tile must face against the last exit, so the sum of its forward vector and that
        // exit is close to zero.
        Assert.True((maps[maps.Count - 1].transform.forward + new Vector3(last.x, 0, last.y)).magnitude < 1e-3f);
        Assert.Same(maps[0].transform, start.transform.parent);
        Assert.Same(maps[maps.Count - 1].transform, end.transform.parent);
    }

    [Fact]
    public void RoadBuilderLaysFourSeasonsOverTimeWithWallsThenClears()
    {
        TestGame.Fresh();
        Random.InitState(5);
        string[] seasons = { "Spring", "Summer", "Autumn", "Winter" };
        NewRoadCreater road = null;
        Host.Build(() =>
        {
            road = Scenes.Add<NewRoadCreater>("Road");
            road.Start = Lot("Start");
            road.End = Lot("End");
            road.RoadWall = Host.AsPrefab(Scenes.Obj("Wall"));
            var lists = new[] { road.springMapList, road.summerMapList, road.autumnMapList, road.winterMapList };
            for (int s = 0; s < 4; s++)
            {
                for (int i = 0; i < 12; i++)
                {
                    lists[s].Add(Tile(seasons[s] + i, i % 3));
                }
            }
        });
        // Right after the build there are two maps: the start lot and the first tile.
        Assert.Equal(2, road.loadMapList.Count);
        // One tile is added in each block of 10 frames, and it appears within the first 5 frames
        // of the block; i runs from 2 to 48, giving 47 blocks.
        for (int i = 2; i < 49; i++)
        {
            Host.Frame(5);
            Assert.Equal(i, road.loadMapList.Count);
            Host.Frame(5);
        }
        // 49 maps are the start lot plus 48 tiles, twelve from each season.
        Assert.Equal(49, road.loadMapList.Count);
        Assert.Null(road.finalParkingLot);
        // Another 10 frames add the end lot as the fiftieth map.
        Host.Frame(10);
        Assert.Equal(50, road.loadMapList.Count);
        AssertRoad(road.loadMapList, road.startParkingLot, road.finalParkingLot);
        for (int i = 1; i <= 48; i++)
        {
            // Tiles 1 to 12 come from Spring, tiles 13 to 24 from Summer, and so on. For example,
            // i = 13 gives (13 - 1) / 12 = 1, which is Summer.
            Assert.StartsWith(seasons[(i - 1) / 12], road.loadMapList[i].name);
        }
        GameObject[] walls = System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name == "Wall(Clone)");
        Assert.Equal(3, walls.Length);
        for (int i = 0; i < 3; i++)
        {
            // The walls sit on maps 12, 24 and 36, the last tiles of Spring, Summer and Autumn; no
            // wall follows Winter.
            Assert.Equal(road.loadMapList[12 * (i + 1)].transform.position, walls[i].transform.position);
        }
        road.ClearRoad();
        // Destroyed objects are removed only at the end of the frame, so one frame must pass
        // before the empty road is checked.
        Host.Frame();
        Assert.Empty(road.loadMapList);
        Assert.Equal(0, road.transform.childCount);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RoadBuilder2LaysTheWholeRoadAtOnceThenClears()
    {
        TestGame.Fresh();
        Random.InitState(7);
        NewRoadCreater2 road = null;
        Host.Build(() =>
        {
            road = Scenes.Add<NewRoadCreater2>("Road");
            road.Start = Lot("Start");
            road.End = Lot("End");
            for (int i = 0; i < 3; i++)
            {
                road.springMapList.Add(Tile("Spring" + i, i));
            }
        });
        // 14 maps means the start lot, 12 tiles drawn from the three spring tiles, and the end
        // lot, all laid during the build itself.
        Assert.Equal(14, road.loadMapList.Count);
        AssertRoad(road.loadMapList, road.startParkingLot, road.finalParkingLot);
        // Every map, including both lots, is parented under the road.
        Assert.Equal(14, road.transform.childCount);
        road.ClearRoad();
        Host.Frame();
        Assert.Empty(road.loadMapList);
        Assert.Equal(0, road.transform.childCount);
    }

    static DancePeople Dancer(Vector3 from, params Vector3[] route)
    {
        DancePeople dancer = Scenes.Add<DancePeople>("Dancer");
        dancer.gameObject.AddComponent<Animator>();
        // The LookAtCamera starts disabled so the stroller test can check that finishing the route
        // turns it on.
        dancer.gameObject.AddComponent<LookAtCamera>().enabled = false;
        dancer.transform.position = from;
        var points = new System.Collections.Generic.List<Transform>();
        foreach (Vector3 p in route)
        {
            points.Add(Scenes.Obj("Point").transform);
            points[points.Count - 1].position = p;
        }
        // The route points are plain transforms placed at the given positions.
        dancer.WalkToTarget(points);
        return dancer;
    }

    [Fact]
    public void DancersWalkTheirRouteThenClimbAwayOrStrollIntoAnIdle()
    {
        TestGame.Fresh();
        Scenes.Add<Camera>("Main Camera").tag = "MainCamera";
        DancePeople climber = Dancer(Vector3.zero, new Vector3(0, 0, 4), new Vector3(0, 2, 6));
        DancePeople stroller = Dancer(new Vector3(5, 0, 0), new Vector3(5, 0, 4), new Vector3(5, 0, 5));
        stroller.isClimpUp = false;
        // After 3 s the climber has reached z 6 and is partway up toward y 2, while the stroller
        // has not yet completed its road.
        Host.Run(3);
        Assert.True(climber.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ClimbUp"));
        Assert.Equal(6f, climber.transform.position.z, 3);
        Assert.InRange(climber.transform.position.y, 0.1f, 1.4f);
        Assert.False(stroller.isCompleteRoad);
        // 4.5 s later the climber has been deactivated, and the stroller stands idle with
        // LookAtCamera enabled.
        Host.Run(4.5f);
        Assert.False(climber.gameObject.activeSelf);
        Assert.True(stroller.isCompleteRoad);
        Assert.True(stroller.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("IdleStand"));
        Assert.True(stroller.GetComponent<LookAtCamera>().enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void BusPassengerWalksToTheDoorSinksInAndReportsBoarding()
    {
        TestGame.Fresh();
        Transform stop = Scenes.Obj("Stop").transform;
        stop.position = new Vector3(0, 2, 0);
        // The park area is deactivated once the passenger boards.
        GameObject area = Scenes.ParkArea(Vector3.zero, Vector3.zero, stop).gameObject;
        DancePeople person = Scenes.Add<DancePeople>("Person", stop);
        Animator police = Scenes.Add<Animator>("police", person.transform);
        Animator people = Scenes.Add<Animator>("people", person.transform);
        Listener listener = Scenes.Add<Listener>("Listener");
        NotificationCenter.DefaultCenter.AddObserver(listener, "BusPeopleGoInOver");
        // The person and area run for 0.2 s before the walk begins.
        Host.Run(0.2f);
        Transform door = Scenes.Obj("Door").transform;
        door.position = new Vector3(0, 5, 4);
        // The Queue point stays at the origin and the door is at y 5. The positions below show the
        // walk stays at the stop's height of y 2 and covers 2 units in the first second.
        person.WalkToTarget(new[] { Scenes.Obj("Queue").transform, door });
        Host.Run(1);
        Assert.Equal(new Vector3(0, 2, 2), person.transform.position);
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 2, 4), person.transform.position);
        // Reaching the door plays the "Door" sound and puts the police animator into IdleStand.
        Assert.Contains("Door", MasterAudio.playedSounds);
        Assert.True(police.GetCurrentAnimatorStateInfo(0).IsName("IdleStand"));
        Assert.True(people.gameObject.activeSelf);
        // Within 0.5 s the people child sinks to between 1.5 and 1.9, is hidden, the area switches
        // off, and exactly one boarding notification is posted.
        Host.Run(0.5f);
        Assert.InRange(people.transform.position.y, 1.5f, 1.9f);
        Assert.False(people.gameObject.activeSelf);
        Assert.False(area.activeSelf);
        Assert.Equal(1, listener.posts);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void HelicopterDownwashRaisesDustOnGroundAndSprayOverWater()
    {
        TestGame.Fresh();
        // The helicopter is chosen through the saved vehicle pref before the scene loads.
        PlayerPrefs.SetString("UserData_vehicle", "helicopter");
        TestGame.Load("ingameDay");
        ReachLand land = Object.FindObjectOfType<ReachLand>();
        GameObject dust = land.particleSystem.gameObject;
        land.transform.position = new Vector3(0, 4, 0);
        // The ground box is 20 by 1 by 20 and centred at the origin, so its top is at y 0.5.
        BoxCollider below = Scenes.Box<BoxCollider>("Ground", Vector3.zero, new Vector3(20, 1, 20), false);
        Host.Run(0.5f);
        Assert.False(dust.activeSelf);
        Assert.False(land.particleSystem.isPlaying);
        // Raising LeftVertical is what brings up the dust; before that, the dust stays off even
        // over ground.
        CnControls.CnInputManager.SetAxis("LeftVertical", 1);
        Host.Run(0.5f);
        Assert.True(dust.activeSelf);
        Assert.False(land.waterParticle.activeSelf);
        // The dust root is placed on the box top, at (0, 0.5, 0).
        Assert.Equal(new Vector3(0, 0.5f, 0), land.groundParticleSystemRoot.position);
        // Layer 4 is Unity's built-in Water layer, so the same box now counts as water and brings
        // up the spray.
        below.gameObject.layer = 4;
        Host.Run(1);
        Assert.True(land.waterParticle.activeSelf);
        float volume = land.seaSource.volume;
        Assert.InRange(volume, 0.1f, 0.5f);
        // With nothing below, both effects go off and the sea volume drops from its level over
        // water.
        below.gameObject.SetActive(false);
        Host.Run(0.2f);
        Assert.False(dust.activeSelf || land.waterParticle.activeSelf);
        Assert.True(land.seaSource.volume < volume);
    }

    [Fact]
    public void CarSpeedIsCappedOnlyWhileSteeringHard()
    {
        TestGame.Fresh();
        TestGame.Load("ingameDay");
        Rigidbody body = Object.FindObjectOfType<ControlCarSpeed>().GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 15);
        // Steering at 0.5 leaves the speed of 15 uncapped, while steering at -0.8 caps it to 10;
        // the threshold lies between 0.5 and 0.8 in magnitude.
        Host.SetAxis("Horizontal", 0.5f);
        Host.Frame();
        Assert.Equal(new Vector3(0, 0, 15), body.velocity);
        Host.SetAxis("Horizontal", -0.8f);
        Host.Frame();
        Assert.Equal(new Vector3(0, 0, 10), body.velocity);
        Host.SetAxis("Horizontal", 0);
        // The CrossPlatformInputManager axis also counts as steering.
        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis("Horizontal", 0.9f);
        // Velocity (9,0,12) has speed 15, so capping it to 10 keeps its direction: (9,0,12) ×
        // 10/15 gives (6,0,8).
        body.velocity = new Vector3(9, 0, 12);
        Host.Frame();
        Assert.Equal(new Vector3(6, 0, 8), body.velocity);
        // A speed of 5 is already under the cap and is left as it is.
        body.velocity = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.Equal(new Vector3(0, 0, 5), body.velocity);
    }

    [Fact]
    public void ColorDoorLoopsRedGreenYellowAtHalfBrightness()
    {
        TestGame.Fresh();
        Renderer door = Scenes.Add<Renderer>("Door");
        door.gameObject.AddComponent<ColorDoor>();
        // The colour advances every 0.3 s, and the fourth step loops back to red.
        foreach (Color c in new[] { Color.red, Color.green, Color.yellow, Color.red })
        {
            Host.Run(0.3f);
            // All four channels are expected at half value, alpha included, within a summed
            // tolerance of 0.01.
            Color a = door.material.color, e = c * 0.5f;
            Assert.True(Mathf.Abs(e.r - a.r) + Mathf.Abs(e.g - a.g) + Mathf.Abs(e.b - a.b) + Mathf.Abs(e.a - a.a) < 0.01f, a.ToString());
        }
    }

    [Fact]
    public void LadderPlaysUpAndDownOnNotifications()
    {
        TestGame.Fresh();
        Animator ladder = Scenes.Add<Animator>("Ladder");
        ladder.gameObject.AddComponent<LadderContro>();
        // One frame lets LadderContro start before any notification is posted.
        Host.Frame();
        NotificationCenter.DefaultCenter.PostNotification(ladder, "PlayUp");
        // The state is checked right after posting, so the switch must happen during the post
        // itself.
        Assert.True(ladder.GetCurrentAnimatorStateInfo(0).IsName("LadderAnimation_Up"));
        NotificationCenter.DefaultCenter.PostNotification(ladder, "PlayDown");
        Assert.True(ladder.GetCurrentAnimatorStateInfo(0).IsName("LadderAnimation_Down"));
    }

    static AudioSource[] Speakers(string name, bool enabled)
    {
        // Builds a SoundOpenClose root with two AudioSource children that both start with the
        // given enabled flag.
        SoundOpenClose root = Scenes.Add<SoundOpenClose>(name);
        AudioSource[] sources = { Scenes.Add<AudioSource>("A", root.transform), Scenes.Add<AudioSource>("B", root.transform) };
        sources[0].enabled = sources[1].enabled = enabled;
        return sources;
    }

    [Fact]
    public void SoundSourcesFollowTheSavedVolumeAndNotifications()
    {
        TestGame.Fresh();
        // With the saved volume at 0, the sources are still on at 0.5 s and switched off by 1.1 s.
        PersistentAudioSettings.MixerVolume = 0;
        AudioSource[] quiet = Speakers("Quiet", true);
        Host.Run(0.5f);
        Assert.True(quiet[0].enabled && quiet[1].enabled);
        Host.Run(0.6f);
        Assert.False(quiet[0].enabled || quiet[1].enabled);
        // Both notifications are posted with a null sender and still toggle every source.
        NotificationCenter.DefaultCenter.PostNotification(null, "OpenAudioSource");
        Assert.True(quiet[0].enabled && quiet[1].enabled);
        NotificationCenter.DefaultCenter.PostNotification(null, "CloseAudioSource");
        Assert.False(quiet[0].enabled || quiet[1].enabled);
        // With volume 1, disabled sources stay off at 0.5 s and are switched on by 1.2 s.
        PersistentAudioSettings.MixerVolume = 1;
        AudioSource[] loud = Speakers("Loud", false);
        Host.Run(0.5f);
        Assert.False(loud[0].enabled);
        Host.Run(0.7f);
        Assert.True(loud[0].enabled && loud[1].enabled);
    }
}
