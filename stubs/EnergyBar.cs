// Stand-in for EnergyBar of the energy bar toolkit: a bar widget that keeps its current and most value.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent;
	public int valueMax;

	public void SetValueMax(int value)
	{
		valueMax = value;
	}

	public void SetValueCurrent(int value)
	{
		valueCurrent = value;
	}
}
