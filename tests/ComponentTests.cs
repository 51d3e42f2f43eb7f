/*
 * Tests single game components outside the menus, each by adding it to a new object and running
 * the world for set frames or seconds. They cover camera follow, a tweened rotation, a delayed
 * Animator, self-destroying effects, opponent model spawning and the single tournament manager.
 * Destroyed objects are checked with Unity's overloaded == null, which is true once the engine
 * object is gone even though the C# reference remains.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
    /// <summary>What the opponent's prefab would carry to receive the idle message.</summary>
    class IdleReceiver : MonoBehaviour
    {
        /// <summary>
        /// Set only when the private method is called by name on this object; the test never calls
        /// it.
        /// </summary>
        public bool idle;
        /// <summary>
        /// The method name is what the opponent spawner's message looks for, so it must stay as
        /// written.
        /// </summary>
        void playIdleAnimation() { idle = true; }
    }

    [Fact]
    public void SmoothFollowKeepsTheCameraBehindItsTargetAtDistanceAndHeightLookingAtIt()
    {
        GameObject target = new GameObject("Fighter");
        target.transform.position = new Vector3(3, 1, 4);
        // A yaw of 90 makes the target face +x, so "behind" lies toward -x.
        target.transform.eulerAngles = new Vector3(0, 90, 0);
        Transform camera = Tagged("MainCamera").transform;
        camera.gameObject.AddComponent<SmoothFollow>().target = target.transform;
        World.Run(5);
        // The expected (-7, 6, 4) is 10 units behind the target along x and 5 above it. Five
        // seconds let the damped follow settle there.
        Assert.Equal(-7, camera.position.x, 2);
        Assert.Equal(6, camera.position.y, 2);
        Assert.Equal(4, camera.position.z, 2);
        Vector3 toTarget = (target.transform.position - camera.position).normalized;
        // The camera's forward must point at the target within 0.001.
        Assert.Equal(0, (toTarget - camera.rotation * Vector3.forward).magnitude, 3);
    }

    [Fact]
    public void RotateSampleTurnsItsObjectThroughITween()
    {
        RotateSample rotate = new GameObject("Sign").AddComponent<RotateSample>();
        rotate.x = 10;
        rotate.y = 90;
        rotate.TimeCompletion = 1;
        World.Frame();
        Vector3 angles = rotate.transform.eulerAngles;
        // After a single frame the object is expected to show the requested angles already, with z
        // left at 0.
        Assert.Equal(10, angles.x, 3);
        Assert.Equal(90, angles.y, 3);
        Assert.Equal(0, angles.z, 3);
    }

    [Fact]
    public void SetupMyPlayerValuesTurnsTheAnimatorOnAfterHalfASecond()
    {
        GameObject model = new GameObject("Model");
        Animator animator = model.AddComponent<Animator>();
        animator.enabled = false;
        model.AddComponent<SetupMyPlayerValues>();
        // At 0.4 s the Animator is still off; by 0.6 s it is on, which brackets the half-second
        // delay.
        World.Run(0.4f);
        Assert.False(animator.enabled);
        World.Run(0.2f);
        Assert.True(animator.enabled);
    }

    [Fact]
    public void DestroySelfRemovesItsObjectAtStart()
    {
        GameObject go = new GameObject("Effect");
        go.AddComponent<DestroySelf>();
        // The object still exists before any frame runs, so the removal happens in the first
        // frame, not on AddComponent.
        Assert.False(go == null);
        World.Frame();
        Assert.True(go == null);
    }

    [Fact]
    public void EnemyInstantiationPlacesTheOpponentModelAndSendsIdle()
    {
        ControllerScript.team2 = 3;
        GameObject holder = new GameObject("Opponent");
        IdleReceiver receiver = holder.AddComponent<IdleReceiver>();
        holder.AddComponent<EnemyInstantiationScript>();
        // No frame has run, so the opponent model must be spawned and placed as soon as the
        // component is added.
        Assert.Equal(1, holder.transform.childCount);
        Transform model = holder.transform.GetChild(0);
        Assert.Equal("mixamorig:Hips", model.name);
        Assert.NotNull(model.GetComponent<Animator>());
        // This is the local height at which the spawned model is placed under the holder.
        Assert.Equal(1.142179f, model.localPosition.y, 4);
        Assert.True(receiver.idle);
    }

    [Fact]
    public void TournamentManagerKeepsOneInstancePickingNewTeamsOtherThanTeamOne()
    {
        GameObject outside = new GameObject("Tournament");
        outside.AddComponent<TorunametManagerScript>();
        World.Frame();
        // Outside tournament mode, the manager removes its own object in the first frame.
        Assert.True(outside == null);

        ControllerScript.isTorunament = true;
        ControllerScript.team1 = "Team 3";
        TorunametManagerScript manager = new GameObject("Tournament").AddComponent<TorunametManagerScript>();
        GameObject second = new GameObject("Tournament 2");
        second.AddComponent<TorunametManagerScript>();
        // The value of team2 after the managers are added counts as the first pick, so eight
        // values are collected in all.
        List<int> picked = new List<int> { ControllerScript.team2 };
        for (int i = 0; i < 7; i++)
        {
            manager.selectRandomTeamsForTournament();
            picked.Add(ControllerScript.team2);
        }
        World.Frame();
        Assert.Same(manager, TorunametManagerScript.instance);
        Assert.True(second == null);
        Assert.False(manager == null);
        // Sorted, the eight picks are all distinct and leave out 2, the index that "Team 3" takes
        // as team one.
        Assert.Equal(new[] { 0, 1, 3, 4, 5, 6, 7, 8 }, picked.OrderBy(t => t));
    }
}
