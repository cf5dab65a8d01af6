/// <summary>
/// The open zone of the second door, which dooranim1 reads as a DoorOpen.
/// </summary>
public class OpenDoor12 : DoorOpen {
}
