using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace CarePlan
{
    [Serializable]
    public class CarePlan
    {
        public ArrayList diagnoses = new ArrayList();
        private Diagnosis freeInt;
        [NonSerialized]
        private CarePlanEventHandler t;
        private String pasName;

        public Diagnosis FreeInterventions
        {
            get { return freeInt; }
            set { freeInt = value; }
        }

        public event CarePlanEventHandler CarePlanEvent
        {
            // Synchronized locks on the instance, so adding and removing handlers from different
            // threads cannot lose an update to t.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                t += value; //Adding event to eventhandling
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                t -= value; //Removing event from eventhandling
            }
        }

        public String PasName
        {
            get { return pasName; }
            set { pasName = value; }
        }
        
        //Constructor
        public CarePlan()
        {
        }

        public void addDiagnosis(Diagnosis newDiagnosis)
        {
            //Adding diagnosis
            diagnoses.Insert(0, newDiagnosis);

            //Throwing the event to eventhandler
            CarePlanEventArgs carePlanEvent = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Diagnosis);
            // With no subscribers, t is null and raising the event is skipped.
            if(t != null)
                t(this, carePlanEvent);
        }

        /// <summary>
        /// Raises a Diagnosis event without changing anything, so listeners refresh after a
        /// diagnosis was edited in place.
        /// </summary>
        public void changed()
        {
            CarePlanEventArgs carePlanEvent = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Diagnosis);
            if (t != null)
                t(this, carePlanEvent);
        }

        public ArrayList getDiagnoses()
        {
            return diagnoses;
        }
    }

    public delegate void CarePlanEventHandler(object sender, CarePlanEventArgs e);

    [Serializable]
    public class CarePlanEventArgs : EventArgs
    {
        public enum CarePlanEventType
        {
            Diagnosis,
            Intervention,
            Activity
        }

        private CarePlanEventType eventType;

        public CarePlanEventType EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        public CarePlanEventArgs(CarePlanEventType et)
        {
            eventType = et;
        }
        
    }
}
