using UnityEngine;
using Xunit;

public class GuardTests
{
	[Fact]
	public void GuardsPatrolUntilThePlayerFiresThenRunAtThePlayerUnlessDead()
	{
		Play.Start(2);
		Play.Tap(0.2f, 0.3f);
		Transform guard = GameObject.Find("Guard0").transform;
		var patrol = guard.GetComponent<PatrolBehavior>();
		Play.Wait(4f);
		Assert.InRange(guard.position.x, -53f, -51f);
		Play.Wait(4f);
		Assert.InRange(guard.position.x, -57f, -55f);

		var dead = Play.Find<StatusSniper>("Guard1");
		Play.Face(dead.transform.position + new Vector3(0f, 0.5f, 0f));
		Play.Shoot();
		Assert.True(Play.Until(() => dead.isDead, 10f));
		Assert.True(FPSInputController.attack);
		Play.Wait(1.1f);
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
