/*
 * xUnit tests of the game's supporting scripts: audio managers, the BRIVATIAPool object pool and
 * singletons that survive scene loads, the FSM framework and SaveTools records. They also cover
 * particle and demo effect scripts, mesh tools, water scripts and Track. Most tests build their
 * subject directly with new GameObject and AddComponent, often while the object is inactive, so
 * fields are set before it is enabled. They advance time with frame commands and check transforms,
 * meshes, activity or the text captured by Log. Field here enters the first field only through the
 * Play button.
 */
using FENLETRA.AudioFrameWork;
using FENLETRA.FSMFrameWork.Base;
using FENLETRA.FSMFrameWork.Enum;
using FENLETRA.FSMFrameWork.Test;
using FENLETRA.ObjectPoolFrameWork;
using FENLETRA.OptimizationFrameWork;
using FENLETRA.SaveFrameWork;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;
using static Play;

public class PartsTests
{
    /// <summary>
    /// Creates a named root object with one component; the name matters because Do commands such as
    /// touch find objects by name.
    /// </summary>
    static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    [Fact]
    public void BackgroundMusicLoopsAndAMissingClipLeavesItPlaying()
    {
        Start();
        AudioSource bgm = AudioManager.Instance.ThisAudioSource;
        Assert.Equal("BGM", bgm.clip.name);
        Assert.True(bgm.loop);
        Assert.True(bgm.isPlaying);
        // A clip name that does not load logs the path error and leaves the looping BGM clip and
        // its volume of 1 untouched, even though 0.5 was passed.
        Assert.Contains("Error: 背景音乐加载的路径错误", Log(() => AudioManager.Instance.PlayBGM(0.5f, "Missing")));
        Assert.Equal("BGM", bgm.clip.name);
        Assert.Equal(1f, bgm.volume);
    }

    [Fact]
    public void ClipManagerPlaysARandomClipAndIgnoresCallsWhilePlaying()
    {
        Start();
        // Each call picks one of the Devour clips. Calls made while a clip is playing are ignored,
        // so ten more keep the same clip, and 40 frames later it has finished.
        AudioClipManage.Instance.PlayAudiClip();
        AudioSource source = AudioClipManage.Instance.GetComponent<AudioSource>();
        AudioClip first = source.clip;
        Assert.StartsWith("Devour", first.name);
        Assert.True(source.isPlaying);
        for (int i = 0; i < 10; i++)
        {
            AudioClipManage.Instance.PlayAudiClip();
        }
        Assert.Same(first, source.clip);
        Do("frames 40");
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void PoolReusesByNameAndSingletonsOutliveTheScene()
    {
        Start();
        // Hiding and then showing by the same name and parent returns the same instance; an
        // unknown name returns null and logs its Stars/Comet path.
        GameObject asteroid = BRIVATIAPool.ShowGameObjectToName("Asteroid", "Stars");
        BRIVATIAPool.HideGameObject(asteroid);
        Assert.False(asteroid.activeSelf);
        Assert.Same(asteroid, BRIVATIAPool.ShowGameObjectToName("Asteroid", "Stars"));
        Assert.True(asteroid.activeSelf);
        Assert.Contains("Stars/Comet", Log(() => Assert.Null(BRIVATIAPool.ShowGameObjectToName("Comet", "Stars"))));

        // Explosions hide themselves: still active at 50 frames, hidden by 70. The pool then hands
        // out the same object again, and it hides on the same timing.
        GameObject exp = BRIVATIAPool.ShowGameObjectToName("ExpPlanet", GlobalData.Exps);
        Do("frames 50");
        Assert.True(exp.activeSelf);
        Do("frames 20");
        Assert.False(exp.activeSelf);
        Assert.Same(exp, BRIVATIAPool.ShowGameObjectToName("ExpPlanet", GlobalData.Exps));
        Do("frames 70");
        Assert.False(exp.activeSelf);

        GameManager manager = GM;
        BRIVATIAPool.HideGameObject(asteroid);
        // Entering the field destroys the old scene's pooled objects, so the pool must make a new
        // asteroid. GameManager survives scene loads, while PlayerController.Instance moves to
        // each new scene's player.
        Do("click Canvas/PlayBtn", "frames 1");
        PlayerController player = PlayerController.Instance;
        Assert.True(asteroid == null);
        Assert.NotSame(asteroid, BRIVATIAPool.ShowGameObjectToName("Asteroid", "Stars"));
        Load(2);
        Assert.Same(manager, GM);
        Assert.True(player == null);
        Assert.Same(Find("Player").GetComponent<PlayerController>(), PlayerController.Instance);
    }

    [Fact]
    public void StateMachineFollowsItsTransitionsAndLogsUnknownOnes()
    {
        Start();
        // Idle is added first and the log shows it is the current state. A transition the current
        // state does not know logs its name and keeps it there; a known transition switches
        // silently.
        FSMManager manager = new FSMManager();
        FSMBase idle = new IdleState(manager);
        idle.AddTransition(FSMTransition.SeePlayer, FSMStateID.AttackState);
        FSMBase attack = new AttackState(manager);
        attack.AddTransition(FSMTransition.NoSeePlayer, FSMStateID.IdleState);
        manager.AddState(idle);
        manager.AddState(attack);

        Assert.Contains("IdleState", Log(() => manager.PerformTransition(FSMTransition.NoSeePlayer)));
        Assert.Equal("", Log(() => manager.PerformTransition(FSMTransition.SeePlayer)));
        Assert.Contains("AttackState", Log(() => manager.PerformTransition(FSMTransition.SeePlayer)));
        Assert.Equal("", Log(() => manager.PerformTransition(FSMTransition.NoSeePlayer)));
        Assert.Contains("IdleState", Log(() => manager.PerformTransition(FSMTransition.NoSeePlayer)));

        // A live Enemy runs three frames only to check that nothing logs an error.
        Add<Enemy>("Enemy");
        Assert.DoesNotContain("Error", Log(() => Do("frames 3")));
    }

    [Fact]
    public void SaveToolsKeepsTheLargerOrTheSmallerRecord()
    {
        Start();
        // The bool chooses the rule: true keeps the larger record, false the smaller. Each call
        // returns the kept value, so max gives 3, 5, 5 and min gives 3, 3, 1, and the last value
        // is stored under its key.
        Assert.Equal(3f, SaveTools.LocalFloatData(3f, "max", true));
        Assert.Equal(5f, SaveTools.LocalFloatData(5f, "max", true));
        Assert.Equal(5f, SaveTools.LocalFloatData(4f, "max", true));
        Assert.Equal(3f, SaveTools.LocalFloatData(3f, "min", false));
        Assert.Equal(3f, SaveTools.LocalFloatData(5f, "min", false));
        Assert.Equal(1f, SaveTools.LocalFloatData(1f, "min", false));
        Assert.Equal(1f, PlayerPrefs.GetFloat("min"));
    }

    [Fact]
    public void ParticleEffectsStopAndRemoveThemselves()
    {
        Start();
        ParticleSystem kept = Add<ParticleSystem>("Kept");
        // OnlyDeactivate switches the object off instead of destroying it. Neither effect reacts
        // while its particles play, only after Stop and 40 more frames.
        kept.gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        ParticleSystem gone = Add<ParticleSystem>("Gone");
        gone.gameObject.AddComponent<CFX_AutoDestructShuriken>();
        Do("frames 40");
        Assert.True(kept.gameObject.activeSelf);
        kept.Stop(true);
        gone.Stop(true);
        Do("frames 40");
        Assert.False(kept.gameObject.activeSelf);
        Assert.True(gone == null);

        GameObject looped = new GameObject("Looped");
        // The looped effect should stop its particles and disable the Translate script between 140
        // and 160 frames, after which the object no longer moves.
        looped.AddComponent<CFX_AutoStopLoopedEffect>();
        CFX_Demo_Translate translate = looped.AddComponent<CFX_Demo_Translate>();
        Do("frames 140");
        Assert.True(looped.GetComponent<ParticleSystem>().IsAlive(true));
        Assert.True(translate.enabled);
        Do("frames 20");
        Assert.False(looped.GetComponent<ParticleSystem>().IsAlive(true));
        Assert.False(translate.enabled);
        Vector3 stopped = looped.transform.position;
        Do("frames 10");
        Assert.Equal(stopped, looped.transform.position);
    }

    [Fact]
    public void EffectsRotateAndMove()
    {
        Start();
        CFX_AutoRotate rotate = Add<CFX_AutoRotate>("Rotate");
        rotate.rotation = new Vector3(0f, 0f, 90f);
        CFX_Demo_RandomDir dir = Add<CFX_Demo_RandomDir>("Dir");
        dir.min = dir.max = new Vector3(10f, 20f, 30f);
        CFX_Demo_Translate translate = Add<CFX_Demo_Translate>("Translate");
        translate.rotation = Vector3.zero;
        CFX_Demo_RandomDirectionTranslate random = Add<CFX_Demo_RandomDirectionTranslate>("Random");
        random.axis = Vector3.zero;
        random.baseDir = new Vector3(1f, 0f, 0f);
        CFX_Demo_RotateCamera orbit = Add<CFX_Demo_RotateCamera>("Orbit");
        orbit.speed = 90f;
        orbit.rotationCenter = new GameObject("Center").transform;
        orbit.transform.position = new Vector3(1f, 0f, 0f);
        // One frame with no elapsed time, then one of one second: 90 degrees per second about a
        // centre at the origin turns (1, 0, 0) into (0, 0, -1).
        Do("frames 1 0", "frames 1 1");
        Assert.True(new Vector3(0f, 0f, 90f) == rotate.transform.eulerAngles);
        Assert.True(new Vector3(10f, 20f, 30f) == dir.transform.eulerAngles);
        Assert.True(new Vector3(0f, 0f, 30f) == translate.transform.position);
        Assert.True(new Vector3(30f, 0f, 0f) == random.transform.position);
        Assert.True(new Vector3(0f, 0f, -1f) == orbit.transform.position);
    }

    [Fact]
    public void RandomParticleRotationAndRotationSwitch()
    {
        Start();
        GameObject go = new GameObject("Spin");
        // The object stays inactive while its fields are set, so the random x angle and the spin
        // speed apply from the moment it is enabled.
        go.SetActive(false);
        go.AddComponent<randomParticleRotation>().x = true;
        rotation spin = go.AddComponent<rotation>();
        spin.zRotation = 1f;
        go.SetActive(true);
        Assert.NotEqual(0f, go.transform.localEulerAngles.x);
        Assert.Equal(0f, go.transform.localEulerAngles.z);
        Do("frames 10");
        float turned = go.transform.localEulerAngles.z;
        // A zRotation of 1 should give at least 9 degrees over ten frames; clickOff then freezes
        // the angle and clickOn resumes turning.
        Assert.True(turned >= 9f);
        spin.clickOff();
        Do("frames 10");
        Assert.Equal(turned, go.transform.localEulerAngles.z);
        spin.clickOn();
        Do("frames 10");
        Assert.True(go.transform.localEulerAngles.z > turned);
    }

    /// <summary>
    /// Builds three points in the z = 0 plane with all normals +Z and the given index list as
    /// submesh 0.
    /// </summary>
    static Mesh Quad(params int[] triangles)
    {
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { Vector3.zero, Vector3.up, new Vector3(1f, 1f, 0f) };
        mesh.normals = new[] { Vector3.forward, Vector3.forward, Vector3.forward };
        mesh.SetTriangles(triangles, 0);
        return mesh;
    }

    [Fact]
    public void CombineToMeshMergesTheChildrensSkinnedMeshes()
    {
        Start();
        GameObject body = new GameObject("Body");
        body.SetActive(false);
        Material first = new Material();
        foreach (string part in new[] { "Head", "Legs" })
        {
            GameObject child = new GameObject(part);
            child.transform.parent = body.transform;
            SkinnedMeshRenderer smr = child.AddComponent<SkinnedMeshRenderer>();
            smr.sharedMesh = Quad(0, 1, 2);
            smr.materials = new[] { part == "Head" ? first : new Material() };
        }
        body.AddComponent<CombineToMesh>();
        body.SetActive(true);
        Do("frames 1");
        SkinnedMeshRenderer merged = body.GetComponent<SkinnedMeshRenderer>();
        // Two 3-vertex child meshes merge into 6 vertices in one submesh, with the second child's
        // indices shifted by 3 to 3, 4, 5. The merged mesh uses the first child's material, and
        // the children are removed.
        Assert.Equal(6, merged.sharedMesh.vertices.Length);
        Assert.Equal(1, merged.sharedMesh.subMeshCount);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, merged.sharedMesh.GetTriangles(0));
        Assert.Same(first, merged.materials[0]);
        Assert.Empty(body.transform);

        // 根对象自己带蒙皮时，它留下来做合并后的渲染器
        GameObject skinned = new GameObject("Skinned");
        SkinnedMeshRenderer own = skinned.AddComponent<SkinnedMeshRenderer>();
        own.sharedMesh = Quad(0, 1, 2);
        own.materials = new[] { first };
        skinned.AddComponent<CombineToMesh>();
        Do("frames 1");
        Assert.True(skinned != null);
        // A root with no children keeps its own 3-vertex mesh.
        Assert.Equal(3, own.sharedMesh.vertices.Length);
    }

    [Fact]
    public void ReverseNormalsFlipsNormalsAndWinding()
    {
        Start();
        GameObject go = new GameObject("Inside");
        go.SetActive(false);
        Mesh shared = Quad(0, 1, 2);
        go.AddComponent<MeshFilter>().sharedMesh = shared;
        go.AddComponent<MeshCollider>();
        go.AddComponent<ReverseNormals>();
        go.SetActive(true);
        Do("frames 1");
        Mesh mesh = go.GetComponent<MeshFilter>().mesh;
        // Normals are negated and each triangle swaps its first two indices, so 0, 1, 2 becomes 1,
        // 0, 2. The collider takes the flipped mesh, while the shared mesh keeps its order, so the
        // flip is made on the object's own copy.
        Assert.Equal(-Vector3.forward, mesh.normals[0]);
        Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
        Assert.Same(mesh, go.GetComponent<MeshCollider>().sharedMesh);
        Assert.Equal(new[] { 0, 1, 2 }, shared.GetTriangles(0));
    }

    [Fact]
    public void WaterOffsetsItsWavesAndDisplaceSwitchesTheKeywords()
    {
        Start();
        Material water = new Material();
        water.SetVector("WaveSpeed", new Vector4(5f, 30f, 0f, 0f));
        water.SetFloat("_WaveScale", 0.1f);
        Renderer renderer = Add<Renderer>("Water");
        renderer.sharedMaterial = water;
        renderer.gameObject.AddComponent<WaterBasic>();
        // A single frame with a step of 20; both axes are checked, x at 0.5 and y at 0 even though
        // WaveSpeed.y is 30.
        Do("frames 1 20");
        Vector4 offset = water.GetVector("_WaveOffset");
        Assert.Equal(0.5f, offset.x, 2);
        Assert.Equal(0f, offset.y, 2);

        // Adding a Displace brings a WaterBase with it. Enabling the Displace sets the global ON
        // keyword and clears OFF; disabling it does the reverse.
        Displace displace = Add<GerstnerDisplace>("Displace");
        Assert.NotNull(displace.GetComponent<WaterBase>());
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
    }

    [Fact]
    public void TrackFollowsItsTargetAndAWormholeDestroysIt()
    {
        Field();
        Track track = Add<Track>("Track");
        // A Collider2D lets touch commands reach the track. It stays at the origin until Run, then
        // moves only part of the way toward (10, 0, 0) in 10 frames.
        track.gameObject.AddComponent<Collider2D>();
        Do("frames 10");
        Assert.Equal(Vector3.zero, track.transform.position);
        track.Run(new Vector3(10f, 0f, 0f));
        Do("frames 10");
        Assert.True(track.transform.position.x > 0f && track.transform.position.x < 10f);
        // A SmallBoss touch leaves the track alive; only the WormHole touch destroys it.
        Do("touch Track SmallBoss");
        Do("frames 1");
        Assert.True(track != null);
        Do("touch Track WormHole", "frames 1");
        Assert.True(track == null);
    }

    /// <summary>
    /// Unlike FieldTests.Field, this sets no mode toggle before pressing Play.
    /// </summary>
    static void Field()
    {
        Start();
        Do("click Canvas/PlayBtn", "frames 2");
    }
}
