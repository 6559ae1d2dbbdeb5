/*
 * Checks that the care plan objects report changes through CarePlanEvent. Each test subscribes a
 * handler that records the event type of every raised event, then drives the object and compares
 * the recorded sequence with the expected one. Adding a diagnosis or an activity must insert it at
 * the front of the list, so two adds come back in reverse order.
 */
using System.Collections.Generic;
using CarePlan;
using Xunit;
using EventType = CarePlan.CarePlanEventArgs.CarePlanEventType;

namespace NyKode.Tests
{
    public class CarePlanTests
    {
        [Fact]
        public void addDiagnosis_puts_the_new_diagnosis_first_and_raises_a_Diagnosis_event()
        {
            CarePlan.CarePlan plan = new CarePlan.CarePlan();
            List<EventType> events = new List<EventType>();
            plan.CarePlanEvent += (sender, e) => events.Add(e.EventType);
            Diagnosis first = new Diagnosis(), second = new Diagnosis();

            plan.addDiagnosis(first);
            plan.addDiagnosis(second);

            // The later add must sit at index 0, so the expected order is second, then first. The
            // array is typed object[] so both sides compare as sequences of object.
            Assert.Equal(new object[] { second, first }, plan.getDiagnoses().ToArray());
            Assert.Equal(new[] { EventType.Diagnosis, EventType.Diagnosis }, events.ToArray());
        }

        [Fact]
        public void addActivity_puts_the_activity_first_and_raises_an_Activity_event()
        {
            Intervention intervention = new Intervention();
            List<EventType> events = new List<EventType>();
            intervention.CarePlanEvent += (sender, e) => events.Add(e.EventType);
            Activity first = new Activity(), second = new Activity();

            intervention.addActivity(first);
            intervention.addActivity(second);

            Assert.Equal(new object[] { second, first }, intervention.activities.ToArray());
            Assert.Equal(new[] { EventType.Activity, EventType.Activity }, events.ToArray());
        }

        [Fact]
        public void Each_changed_raises_the_event_of_its_own_type()
        {
            List<EventType> events = new List<EventType>();
            // One handler is shared by all four objects, so the list records the events in the
            // order the changed calls below run.
            CarePlanEventHandler record = (sender, e) => events.Add(e.EventType);
            CarePlan.CarePlan plan = new CarePlan.CarePlan();
            Diagnosis diagnosis = new Diagnosis();
            Intervention intervention = new Intervention();
            Activity activity = new Activity();
            plan.CarePlanEvent += record;
            diagnosis.CarePlanEvent += record;
            intervention.CarePlanEvent += record;
            activity.CarePlanEvent += record;

            plan.changed();
            diagnosis.changed();
            intervention.changed();
            activity.changed();

            // A CarePlan's changed raises a Diagnosis event and has no type of its own, so the
            // first two recorded entries are both Diagnosis.
            Assert.Equal(new[] { EventType.Diagnosis, EventType.Diagnosis, EventType.Intervention, EventType.Activity }, events.ToArray());
        }
    }
}
