// Stand-in for the truck's driving script, which is not part of this project: it has nothing of
// its own, and the game only turns it on and off.
public class VehicleControl : UnityEngine.MonoBehaviour { }
