/*
 * Spins one slot-machine reel by moving current toward Prize at Speed units per second. The reel's
 * x rotation is current * 360 / Quanity, so with 5 positions each unit is 72 degrees. Setting
 * Prize first reduces current modulo Quanity.
 */
using UnityEngine;

public class MachineLine : MonoBehaviour 
{
	private int _prize;
	public int Quanity = 5;
	public float Speed = 4.0f;

	[HideInInspector]
	public float current;


	public bool IsRunning { get { return current != Prize; } }
	public int Prize
	{
		get { return _prize; }
		set {
			_prize = value;
			current = current % Quanity; 
		}
	}

	void Start() 
	{
		current = 0;
	}

	void UpdatePosition()
	{
		transform.eulerAngles = new Vector3(current * 360f / Quanity, 0, 90);
	}

	void Update()
	{
		if (IsRunning)
		{
			if (Mathf.Abs(Prize - current) < Speed * Time.deltaTime)
			{
				current = Prize;
			}
			else
				current += Time.deltaTime * Speed * Mathf.Sign(Prize - current);

			UpdatePosition();
		}
	}
}
