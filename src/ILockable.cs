/// <summary>
/// What a KidLock opens: AccessGranted after the right answer, AccessDenied otherwise.
/// </summary>
public interface ILockable
{
	void AccessGranted();
	void AccessDenied();
}
