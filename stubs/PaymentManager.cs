// Stand-in for the billing service: it always answers unpaid and sends nothing back.
using UnityEngine;

public class PaymentManager : MonoBehaviour
{
	void BuyWomanPlayer()
	{
		Debug.Log("PaymentManager: payment for the woman player was not made (billing stand-in).");
	}

	void BuyManPlayer()
	{
		Debug.Log("PaymentManager: payment for the man player was not made (billing stand-in).");
	}
}
