/*
 * Shows the first table when ItemsEconomy.gpNumber is below 2, otherwise the second.
 */
using UnityEngine;

public class TableDecider : MonoBehaviour
{
	public GameObject[] tables;

	private void Start()
	{
		if (ItemsEconomy.instance.gpNumber < 2)
		{
			tables[0].SetActive(true);
		}
		else
		{
			tables[1].SetActive(true);
		}
	}

	private void Update()
	{
	}
}
