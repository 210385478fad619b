/*
 * Keeps a single ApplicationContext in the current AppDomain's data slot under a fixed key. Create
 * must run before Get, which throws while the slot is still empty.
 */
using System;

namespace ThermoLogger
{
    public static class ApplicationContextService
    {
        private const string _keyAppContext = "ApplicationContext"; 

        public static ApplicationContext Get()
        {
            object context = AppDomain.CurrentDomain.GetData(_keyAppContext);
            if (context == null)
                throw new Exception("ApplicationContext is not set.");

            // If the slot holds an object of another type, the as cast yields null instead of
            // throwing.
            return context as ApplicationContext;
        }

        public static ApplicationContext Create()
        {
            ApplicationContext context = new ApplicationContext();
            AppDomain.CurrentDomain.SetData(_keyAppContext, context);
            return context;
        }
    }
}
