namespace CarePlan
{
	using System;
	/// <summary>
	/// Class is used to define CarePlan-Diagnosis object: the diagnosis and its cause (r/t).
	/// </summary>
	[Serializable]

	public class Diagnosis
	{
		[field: NonSerialized]
		public event CarePlanEventHandler CarePlanEvent;

		private String label;
		private String rt = "";

		public String Label
		{
			get { return label; }
			set { label = value; }
		}

		public String Rt
		{
			get { return rt; }
			set { rt = value; }
		}

		/// <summary>
		/// The setters raise no event, so callers must call this after editing to notify listeners.
		/// </summary>
		public void changed()
		{
			CarePlanEventArgs e = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Diagnosis);
			if(CarePlanEvent != null) CarePlanEvent(this, e);
		}
	}
}
