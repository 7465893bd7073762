/*
 * Abstract contract for raising energy by a cherry, lowering it and reporting when it is empty.
 */
using UnityEngine;

public abstract class increaseDecreaseEnergy : MonoBehaviour
{

	public abstract void cherryIncreasePower(float powerNum);

	public abstract void decreasePower(float powerConsume);

	public abstract bool isEnergyOff();
		
}
