/*
 * Holds one care-plan intervention (goal, code, label and a list of activities) and tells
 * subscribers about changes through CarePlanEvent. Adding an activity raises an Activity-type
 * event, and changed() raises an Intervention-type event. The handler field is not serialized, so
 * a deserialized intervention has no subscribers until they attach again, and the null checks then
 * skip raising the event.
 */
using System;
using System.Collections;

namespace CarePlan
{
    [Serializable]
    public class Intervention
    {
        private String goal;
        [NonSerialized]
        private CarePlanEventHandler carePlanEvent;
        private int code;
        private String label;

        public String Goal
        {
            get { return goal; }
            set { goal = value; }
        }

        public event CarePlanEventHandler CarePlanEvent
        {
            add { carePlanEvent += value; }
            remove { carePlanEvent -= value; }
        }

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public String Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Newest first, because addActivity inserts at index 0.
        /// </summary>
        public ArrayList activities = new ArrayList();

        public void addActivity(Activity newActivity)
        {
            // legger inn aktiviteten først, slik at den ligger øverst i
            // aktivitetslista.
            activities.Insert(0, newActivity);
            // Subscribers are told about the change only after the list already holds the new
            // activity.
            CarePlanEventArgs args = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Activity);

            if (carePlanEvent != null) carePlanEvent(this, args);
        }

        /// <summary>
        /// The property setters raise nothing, so callers must call this after editing Goal, Code
        /// or Label for subscribers to hear of it.
        /// </summary>
        public void changed()
        {
            CarePlanEventArgs args = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Intervention);

            if (carePlanEvent != null) carePlanEvent(this, args);
        } 
    }
}
