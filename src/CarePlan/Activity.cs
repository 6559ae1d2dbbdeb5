/*
 * Holds a care plan activity's label, situation and frequency as strings; setters raise nothing,
 * so callers must call changed() to notify listeners of an activity edit.
 */
namespace CarePlan
{
	using System;
	/// <summary>
	/// Class is used to define CarePlan-Activity object.
	/// </summary>
	[Serializable]

	public class Activity
	{
		/// <summary>
		/// Excluded from serialization, so subscribers are not saved and a deserialized activity
		/// starts with none.
		/// </summary>
		[field: NonSerialized]
		public event CarePlanEventHandler CarePlanEvent;

		private String label;
		private String situation;
		private String frequency;

		public String Label
		{
			get 
			{
				return label;
			}

			set 
			{
				this.label = value;
			}
		}

		public String Situation
		{
			get 
			{
				return situation;
			}

			set
			{
				this.situation = value;
			}
		}

		public String Frequency
		{
			get 
			{
				return frequency;
			}

			set
			{
				this.frequency = value;
			}
		}


		public void changed()
		{
			CarePlanEventArgs e = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Activity);
			if(CarePlanEvent != null) CarePlanEvent(this, e);
		}
	}
}
