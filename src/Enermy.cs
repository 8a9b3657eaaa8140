/*
 * Enemy car that uses the base car behaviour unchanged.
 */
using UnityEngine;

public class Enermy : CarBaseControl
{

	protected override void OnStart()
	{
		
	}
}
