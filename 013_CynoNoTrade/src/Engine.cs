/*
 * Loads trading modules with MEF from the executing assembly and from "EE*.dll" files in a given
 * folder, keeps the ones that initialize without error keyed by their Name, and routes login and
 * logout calls to them by provider name. LoadModules must run before GetModule, ModuleNames, Login
 * or Logout can find anything. Failures are not passed to callers as exceptions; their messages
 * are stored in sError and read through Error, and each new failure overwrites the last one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;

namespace CynoNo.Trade
{
	public class Engine
	{
		/// <summary>
		/// MEF fills this with every exported Module when ComposeParts runs in LoadModules.
		/// </summary>
		[ImportMany(typeof(Module), AllowRecomposition=true)]
		IEnumerable<Module> TradingModules;
		/// <summary>
		/// Holds only modules that passed Init and are not in Error status. A second module with
		/// the same Name makes Add throw, which the general catch records, and the remaining
		/// modules are skipped.
		/// </summary>
		Dictionary<string, Module> Modules;
		string sError;

		DirectoryCatalog dirCatalog;
		public Engine ()
		{
			Modules = new Dictionary<string, Module>();

		}
		public int LoadModules(string path)
		{
        // Loading runs only while the dictionary is empty, so a call after every module failed
        // tries again, while a call after a successful load just returns the count.
        if (Modules.Count == 0)
				{
        	try 
        	{
        	Assembly execAssembly = Assembly.GetExecutingAssembly();
            	// Only files in path whose names match EE*.dll are scanned.
            	dirCatalog = new DirectoryCatalog(path, "EE*.dll");
            	var currentDirectoryCatalog = new AssemblyCatalog(execAssembly);
            	var aggregateCatalog = new AggregateCatalog(currentDirectoryCatalog, dirCatalog);
            	var container = new CompositionContainer(aggregateCatalog);
            	container.ComposeParts(this);

	            // Process module list
	            foreach (Module m in TradingModules)
	            {
	                if (m != null)
	                {
	                    // Init runs first, and Status is checked after it, so a module can report
	                    // success yet still be dropped.
	                    if (m.Init())
	                    {
	                        if (m.Status != CynoNo.Trade.Status.Error)
	                            Modules.Add(m.Name , m);
	                    }
	                }
	            };
            }
            catch (System.Reflection.ReflectionTypeLoadException ee)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("While trying to load composable parts the follwing loader exceptions were found: ");
                foreach (Exception exSub in ee.LoaderExceptions)
                {
                    sb.AppendLine(exSub.Message);
                }
                sError = sb.ToString();
            }
            catch (Exception ex)
            {
                sError = ex.Message;
            }
            }
            // Returns the number of modules held, which is 0 when loading failed and is also
            // returned after a caught exception.
            return Modules.Count;
		}

		public Module GetModule(string name)
		{
			// Null or empty names return null, so the dictionary lookup never sees a null key.
			if (String.IsNullOrEmpty(name))
				return null;

			if (Modules.ContainsKey(name))
				return Modules[name];

			return null;
		}

		public IEnumerable<string> ModuleNames
		{
			get
			{
				foreach (KeyValuePair<string, Module> kvp in Modules)
				{
					yield return kvp.Key;
				}
			}
		}
		/// <summary>
		/// Logs in to  trading module. User/pass combinations required could vary depending on
		/// the provider being used.
		/// </summary>
		/// <param name="win"> The form window on which the trading module should register its callback function</param>
		/// <param name="provider">Trading module name</param>
		/// <param name="user">Username</param>
		/// <param name="pass">Password</param>
		/// <param name="param_1">Custom parameter (vary depending on the provider)</param>
		/// <param name="param_2">Custom parameter (vary depending on the provider)</param>
		/// <param name="param_3">Custom parameter (vary depending on the provider)</param>
		/// <param name="param_4">Custom parameter (vary depending on the provider)</param>
		/// <param name="param_5">Custom parameter (vary depending on the provider)</param>
		/// <returns>True if successfuly logged in</returns>
		public bool Login(Form win, string provider, string user, string pass, string param_1 = null, string param_2 = null, string param_3 = null, string param_4 = null, string param_5 = null)
		{
			try
			{
				Module m = this.GetModule(provider);

	            if (m == null)
	            {
	                sError = "Trading module not found";
	                return false;
	            }

	            if (m.Status == Status.Error)
	            {
	                sError = "Trading module is not loaded";
	                return false;
	            }

	            // A module already Ready or Busy counts as logged in, and Login is not called
	            // again.
	            if (m.Status == Status.Ready || m.Status == Status.Busy)
	                return true;
	            // The number of LogonParameters picks the Login overload. For example, two
	            // parameters lead to Login(user, pass, param_1, param_2). With more than five, no
	            // overload is called and the result stays false.
	            int cred = 0;
	            foreach (LogonParameter lp in m.LogonParameters)
	            {
	                ++cred;
	            }	

	            bool bLoggedIn = false;
	            // This provider name always gets the window overload, whatever its parameter
	            // count.
	            if (provider == "Interactive Brokers")
	            {
	                bLoggedIn = m.Login(user, pass, win);
	            }
	            else if  (cred == 0)
	            {
	                bLoggedIn = m.Login(user, pass);
	            }
	            else if (cred == 1)
	            {
	                bLoggedIn = m.Login(user, pass, param_1);
	            }
	            else if (cred == 2)
	            {
	                bLoggedIn = m.Login(user, pass, param_1, param_2);
	            }
	            else if (cred == 3)
	            {
	                bLoggedIn = m.Login(user, pass, param_1, param_2, param_3);
	            }
	            else if (cred == 4)
	            {
	                bLoggedIn = m.Login(user, pass, param_1, param_2, param_3, param_4);
	            }
	            else if (cred == 5)
	            {
	                bLoggedIn = m.Login(user, pass, param_1, param_2, param_3, param_4, param_5);
	            }

	            // The module's own error replaces sError. If that error is blank and the login
	            // failed, a generic message is used instead.
	            sError = m.Error;

	            if (String.IsNullOrWhiteSpace(sError) && !bLoggedIn)
	                sError = "Trading module is not loaded";

	            return bLoggedIn;
			}
			catch (Exception ex)
			{
				sError = ex.Message;
			}
			return false;
		}
		public void Logout(string provider)
		{
			try {
				// An unknown provider is ignored, and sError is left unchanged.
				Module m = this.GetModule(provider);
	            if (m != null)
	            {
	                m.Logout();
	            }
			}
			catch (Exception ex)
			{
				sError = ex.Message;
			}
		}
		public string Error {get {return sError;} }
    }
}
