using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

// The engine's state is static and belongs to one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Trip
{
	// The example's field-trip scene after its first frame, fed the given commands.
	public static Host Start(params string[] commands)
	{
		Host host = new Host();
		host.Frame();
		Run(host, commands);
		return host;
	}

	public static void Run(Host host, params string[] commands)
	{
		foreach (string command in commands)
			host.Command(command);
	}

	public static T Get<T>(string name)
	{
		return GameObject.all.Find(o => o.name == name).GetComponent<T>();
	}

	public static bool Walks()
	{
		return Get<FirstPersonController>("Player").enabled && Get<CharacterController>("Player").enabled;
	}
}
