using UnityEngine;

/// <summary>
/// The parental gate, started by switching its object off and on: a sum of two numbers and answer
/// buttons. The right answer calls activeILockEnabler.AccessGranted, a wrong one or the close
/// button AccessDenied; each closes the lock.
/// </summary>
public class KidLock : MonoBehaviour
{
	public ILockable activeILockEnabler;

	public TextMesh task;
	public Button[] answers;
	public Button closeButton;

	private Button rightAnswer;

	void Awake()
	{
		foreach (Button answer in answers)
		{
			Button button = answer;
			button.OnRelease += touchInfo => Close(button == rightAnswer);
		}
		closeButton.OnRelease += touchInfo => Close(false);
	}

	void OnEnable()
	{
		int a = Random.Range(11, 50);
		int b = Random.Range(11, 50);
		task.text = a + " + " + b + " = ?";
		// The right answer sits at a random place among wrong ones a random step apart.
		int right = Random.Range(0, answers.Length);
		int step = Random.Range(1, 10);
		for (int i = 0; i < answers.Length; i++)
		{
			answers[i].GetComponentInChildren<TextMesh>().text = (a + b + (i - right) * step).ToString();
		}
		rightAnswer = answers[right];
	}

	private void Close(bool granted)
	{
		gameObject.SetActive(false);
		if (granted)
		{
			activeILockEnabler.AccessGranted();
		}
		else
		{
			activeILockEnabler.AccessDenied();
		}
	}
}
