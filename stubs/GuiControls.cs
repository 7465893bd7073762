// Stand-in for the GUI library's controls: IUIObject, UIButton, UIStateToggleBtn and SpriteText.
// Nothing is drawn; a control keeps its text and state, and the host taps buttons by calling Tap.
using UnityEngine;

public interface IUIObject
{
}

public delegate void ValueChangedDelegate(IUIObject obj);

public class UIButton : MonoBehaviour, IUIObject
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public string Text;
	public CONTROL_STATE controlState;
	public int shownState;
	// the script and method that the scene wires this button to
	public MonoBehaviour target;
	public string method;
	private ValueChangedDelegate valueChanged;

	public void SetState(int stateNum)
	{
		shownState = stateNum;
	}

	public void SetControlState(CONTROL_STATE state)
	{
		controlState = state;
	}

	public void SetValueChangedDelegate(ValueChangedDelegate del)
	{
		valueChanged = del;
	}

	// a tap on an active button that is not disabled; false when it can't be tapped
	public bool Tap()
	{
		if (!gameObject.activeInHierarchy || controlState == CONTROL_STATE.DISABLED)
			return false;
		if (valueChanged != null)
			valueChanged(this);
		if (target)
			target.SendMessage(method);
		return true;
	}
}

public class UIStateToggleBtn : MonoBehaviour, IUIObject
{
	public string toggleState;

	public void SetToggleState(string stateName)
	{
		toggleState = stateName;
	}
}

public class SpriteText : MonoBehaviour
{
	public string Text;
}
