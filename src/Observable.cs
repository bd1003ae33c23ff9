/*
 * Keeps a list of Observer objects and, when a subclass calls Notify, calls Update on each in
 * order of registration; an observer registered twice is updated twice.
 */
using System.Collections.Generic;

namespace PelleVo
{
    public class Observable
    {
        protected List<Observer> observers;

        public Observable()
        {
			observers = new List<Observer>();
        }

        public void Register(Observer observer)
        {
            observers.Add(observer);
        }

        public bool UnRegister(Observer observer)
        {
            return observers.Remove(observer);
        }

        protected void Notify()
        {
            foreach (Observer observer in observers)
            {
                observer.Update();
            }
        }
    }
}
