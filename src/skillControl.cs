/*
 * Shows a skill button and its point count for one of three skill kinds chosen by type, and
 * disables the button when no points remain. The counts live in static DataControl fields, so
 * addSkillPoint changes the shared total.
 */
using UnityEngine;

public class skillControl : MonoBehaviour
{

// 1 is smallSkill, 2 is bigSkill, 3 is Invisisble
public int type;
public UIButton skillButton;
public  SpriteText skillCount;

	
	// Use this for initialization
	void Start ()
	{
		determineState();
		skillCount.Text ="X" + getSkillPoint();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private int getSkillPoint()
	{
		int points=0;
		// A type other than 1, 2 or 3 reads as zero points, which leaves the button disabled.
		if (type == 1)
		{
			points = DataControl.smallSkill;
		}
		if (type == 2)
		{
			points = DataControl.bigSkill;
		}
		if (type == 3)
		{
			points = DataControl.invisibleSkill;
		}
		return points;
	}

	public void determineState()
	{
		int skillPoint = getSkillPoint();
		if (skillPoint == 0)
		{
			enableButton(false);
		}
		// A negative count matches neither branch, so the button keeps whatever state it had.
		if (skillPoint > 0)
		{
			enableButton(true);
		}
	}

	public void enableButton(bool isEnable)
	{
		if (isEnable == true)
		{
			// The count is checked again, so asking to enable with zero points does nothing.
			if (getSkillPoint() > 0)
			{
			skillButton.SetState((int)UIButton.CONTROL_STATE.NORMAL);
			skillButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
		}
		else 
		{
			skillButton.SetState((int)UIButton.CONTROL_STATE.DISABLED);
			skillButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		}

	}


	/// <summary>
	/// This refreshes the label but leaves the button state alone; determineState brings the button
	/// up to date.
	/// </summary>
	public void addSkillPoint(int pointNum)
	{
		if (type == 1)
		{
			DataControl.smallSkill+= pointNum;
			skillCount.Text ="X" +DataControl.smallSkill;
		}
		if (type == 2)
		{
			DataControl.bigSkill+= pointNum;
			skillCount.Text ="X" +DataControl.bigSkill;
		}
		if (type == 3)
		{
			DataControl.invisibleSkill += pointNum;
			skillCount.Text ="X" +DataControl.invisibleSkill;
		}

	}
}
