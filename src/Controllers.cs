/*
 * Holds a static registry that maps each type to one Controller; registering again under the same
 * type replaces the earlier entry.
 */
using System;
using System.Collections.Generic;

namespace PelleVo
{
    public class Controllers
    {
        public static Dictionary<Type, Controller> controllers = new Dictionary<Type, Controller>();

        public static void RegisterController<T>(Controller controller)
        {
            Controllers.controllers[typeof(T)] = controller;
        }

        public static T GetController<T>()
        {
            // The indexer throws KeyNotFoundException for an unregistered T; a controller whose
            // runtime type is only derived from T yields default(T).
            Object o = Controllers.controllers[typeof(T)];

            if (typeof(T) == o.GetType())
                return (T)o;

            return default(T);
        }

        public static Dictionary<Type, Controller> GetControllers()
        {
            return controllers;
        }
    }
}
