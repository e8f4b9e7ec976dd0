/*
 * Checks guards: they patrol along x at first, and once a kill sets the attack flag, a live guard
 * swaps patrol for its chase components and moves toward the origin, while a dead guard has all
 * its movement components off.
 */
using UnityEngine;
using Xunit;

public class GuardTests
{
	[Fact]
	public void GuardsPatrolUntilThePlayerFiresThenRunAtThePlayerUnlessDead()
	{
		Play.Start(2);
		Play.Tap(0.2f, 0.3f);
		// A deer that wanders could cross the line of fire.
		Play.Find<Enemy>("Deer0").enabled = false;
		Transform guard = GameObject.Find("Guard0").transform;
		var patrol = guard.GetComponent<PatrolBehavior>();
		// Four seconds bring the guard to about x −52 and eight to about x −56, so it patrols at
		// one unit a second.
		Play.Wait(4f);
		Assert.InRange(guard.position.x, -53f, -51f);
		Play.Wait(4f);
		Assert.InRange(guard.position.x, -57f, -55f);

		// The shot kills Guard1; in the next second the living guard comes 3 to 4 units nearer the
		// origin.
		var dead = Play.Kill("Guard1");
		Assert.True(FPSInputController.attack);
		Assert.True(guard.GetComponent<NevMesh>().enabled);
		Assert.False(patrol.enabled);
		float before = guard.position.magnitude;
		Play.Wait(1f);
		Assert.InRange(before - guard.position.magnitude, 3f, 4f);

		Assert.False(dead.GetComponent<NevMesh>().enabled);
		Assert.False(dead.GetComponent<activation_nev>().enabled);
		Assert.False(dead.GetComponent<NavMeshAgent>().enabled);
	}
}
