/*
 * Extends InfoEntity with a set of needs and a few combat stats. Each need carries a percentage
 * met. The two properties reduce those percentages to plain averages, one across every need and
 * one across a chosen need type. The caller can then compare how satisfied an actor is overall or
 * within one tier. Lookups by name return the first matching need, or null after logging an error.
 */
using UnityEngine;

[System.Serializable]
public class InfoActor : InfoEntity 
{
	/// <summary>
	/// These are the default fourteen needs; the first four leave needPercentageMet unset, so they
	/// start at InfoActorNeed's default of 100.
	/// </summary>
	public InfoActorNeed[] needs = new InfoActorNeed[]
	{
		new InfoActorNeed ()
		{
			needName = "Breathing",
			needType = InfoActorNeed.NeedTypes.Physiological,
		},
		new InfoActorNeed ()
		{
			needName = "Drinking",
			needType = InfoActorNeed.NeedTypes.Physiological,
		},
		new InfoActorNeed ()
		{
			needName = "Eating",
			needType = InfoActorNeed.NeedTypes.Physiological,
		},
		new InfoActorNeed ()
		{
			needName = "Temperature",
			needType = InfoActorNeed.NeedTypes.Physiological,
		},
		new InfoActorNeed ()
		{
			needName = "Sleep",
			needType = InfoActorNeed.NeedTypes.Physiological,
			needPercentageMet = 93f,
		},
		new InfoActorNeed ()
		{
			needName = "Pooping",
			needType = InfoActorNeed.NeedTypes.Physiological,
			needPercentageMet = 84f,
		},
		new InfoActorNeed ()
		{
			needName = "Peeing",
			needType = InfoActorNeed.NeedTypes.Physiological,
			needPercentageMet = 76f,
		},
		new InfoActorNeed ()
		{
			needName = "Personal Security",
			needType = InfoActorNeed.NeedTypes.Safety,
			needPercentageMet = 68f,
		},
		new InfoActorNeed ()
		{
			needName = "Financial Security",
			needType = InfoActorNeed.NeedTypes.Safety,
			needPercentageMet = 54f,
		},
		new InfoActorNeed ()
		{
			needName = "Bodily Health",
			needType = InfoActorNeed.NeedTypes.Safety,
			needPercentageMet = 44f,
		},
		new InfoActorNeed ()
		{
			needName = "Belonging",
			needType = InfoActorNeed.NeedTypes.Social,
			needPercentageMet = 35f,
		},
		new InfoActorNeed ()
		{
			needName = "Confidence",
			needType = InfoActorNeed.NeedTypes.Esteem,
			needPercentageMet = 17f,
		},
		new InfoActorNeed ()
		{
			needName = "Self-Discovery",
			needType = InfoActorNeed.NeedTypes.Actualization,
			needPercentageMet = 9f,
		},
		new InfoActorNeed ()
		{
			needName = "Self-Exceedence",
			needType = InfoActorNeed.NeedTypes.Transcendence,
			needPercentageMet = 4f,
		},
	};
	public int xp = 0;
	public int attack = 1;
	public int defense = 1;
	public int spAttack = 1;
	public int  spDefense = 1;
	public InfoAction[] actions = new InfoAction[0];
	public int actionLimit = 4;

	public InfoActor () : base() {}

	/// <summary>
	/// Scans the needs in order, so if two needs share a name the earlier one is returned.
	/// </summary>
	public InfoActorNeed GetNeedByName (string targetName)
	{
		for (int i = 0; i < this.needs.Length; i++) {
			if (Common.Match (this.needs [i].needName, targetName, false)) {
				return this.needs [i];
			}
		}

		Debug.LogError ("GetNeedByName ( targetName: " + targetName + " ) | no match found");
		return null;
	}

	/// <summary>
	/// Unweighted mean over all needs; with the defaults, 100×4 + 93 + 84 + 76 + 68 + 54 + 44 + 35
	/// + 17 + 9 + 4 = 884, and 884 / 14 ≈ 63.14. An empty needs array gives 0f / 0, which is NaN.
	/// </summary>
	public float GetTotalPercentage {
		get {
			var totalPercentage = 0f;
			for (int i = 0; i < this.needs.Length; i++) {
				totalPercentage += this.needs [i].needPercentageMet;
			}
			return totalPercentage / needs.Length;
		}
	}

	/// <summary>
	/// Averages whatever needs Common.ReturnThisArrayMatchingThis returns for targetType; when it
	/// returns an empty array the float division 0f / 0 yields NaN.
	/// </summary>
	public float GetTotalPercetageOfNeedsByType (InfoActorNeed.NeedTypes targetType)
	{
		var totalPercentage = 0f;
		var matchedNeeds = Common.ReturnThisArrayMatchingThis (this.needs, targetType);
		for (int i = 0; i < matchedNeeds.Length; i++) {
			totalPercentage += matchedNeeds [i].needPercentageMet;
		}
		return totalPercentage / matchedNeeds.Length;
	}
}
