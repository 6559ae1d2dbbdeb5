/*
 * Keeps a care plan's diagnoses in an ArrayList with the newest first, plus a separate diagnosis
 * for free interventions and a name, and notifies subscribers when the plan changes. Both
 * addDiagnosis and changed raise CarePlanEvent with a Diagnosis-type CarePlanEventArgs. The
 * change-diagnosis form edits a diagnosis in place and then calls changed on it. The handler field
 * is NonSerialized, so a serialized plan carries its data but no subscribers, and a deserialized
 * plan starts with none.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace CarePlan
{
    [Serializable]
    public class CarePlan
    {
        /// <summary>
        /// This list is public and is also handed out by getDiagnoses, so callers can alter it
        /// directly without any event being raised.
        /// </summary>
        public ArrayList diagnoses = new ArrayList();
        private Diagnosis freeInt;
        [NonSerialized]
        private CarePlanEventHandler carePlanEvent;
        private String pasName;

        public Diagnosis FreeInterventions
        {
            get { return freeInt; }
            set { freeInt = value; }
        }

        public event CarePlanEventHandler CarePlanEvent
        {
            // Synchronized locks on the instance, so adding and removing handlers from different
            // threads cannot lose an update to carePlanEvent.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                carePlanEvent += value; //Adding event to eventhandling
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                carePlanEvent -= value; //Removing event from eventhandling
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
            CarePlanEventArgs args = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Diagnosis);
            // With no subscribers, carePlanEvent is null and raising the event is skipped.
            if(carePlanEvent != null)
                carePlanEvent(this, args);
        }

        /// <summary>
        /// Raised after a diagnosis already in the list has been edited in place; the event type
        /// sent is Diagnosis whatever was edited.
        /// </summary>
        public void changed()
        {
            CarePlanEventArgs args = new CarePlanEventArgs(CarePlanEventArgs.CarePlanEventType.Diagnosis);
            if (carePlanEvent != null)
                carePlanEvent(this, args);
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
