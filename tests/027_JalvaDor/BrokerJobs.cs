/*
 * Base for broker-module tests. The constructor loads modules from the folder holding the test
 * assembly, picks one by name, and reaches Fusion's private oms_module by reflection. It turns
 * that module's submitted, edited and canceled events into (kind, order id, result) entries in a
 * blocking queue, then logs in. Tests call Place or Edit and read each outcome with Next, which
 * takes entries strictly in arrival order. Dispose logs the module out.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using CynoNo.Trade;
using JalvaDor.OMS.Interface;
using Xunit;
using Module = CynoNo.Trade.Module;
using TradeType = CynoNo.Trade.TradeType;
using OrderType = CynoNo.Trade.OrderType;
using SecurityType = CynoNo.Trade.SecurityType;
using ExpirationType = CynoNo.Trade.ExpirationType;

namespace Tests.JalvaDor
{
    // A broker module as the Studio joins it: the trade engine loads it from the program's folder and logs in with
    // Fusion's logon parameters; orders go through Fusion; the results the module reports are collected.
    public abstract class BrokerJobs : IDisposable
    {
        protected readonly Engine engine = new Engine();
        protected readonly Module module;
        /// <summary>
        /// Kept so a derived test can log in again through LogIn after the constructor's first
        /// login.
        /// </summary>
        readonly Func<Engine, bool> logIn;
        /// <summary>
        /// Filled by the OMS event handlers, which may run on other threads, and drained by Next;
        /// BlockingCollection lets Next wait for an entry.
        /// </summary>
        readonly BlockingCollection<Tuple<string, Guid, OrderCommandResult>> results = new BlockingCollection<Tuple<string, Guid, OrderCommandResult>>();

        protected BrokerJobs(string name, Func<Engine, bool> logIn)
        {
            this.logIn = logIn;
            engine.LoadModules(Path.GetDirectoryName(typeof(BrokerJobs).Assembly.Location));
            module = engine.GetModule(name);
            // GetValue throws unless the named module is a Fusion instance, so every derived test
            // must name a Fusion-based module.
            IOms oms = (IOms)typeof(Fusion).GetField("oms_module", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            oms.OrderSubmited += (o, id, r) => results.Add(Tuple.Create("submitted", id, r));
            oms.OrderEdited += (o, id, r) => results.Add(Tuple.Create("edited", id, r));
            oms.OrderCanceled += (o, id, r) => results.Add(Tuple.Create("canceled", id, r));
            LogIn();
        }

        public void Dispose()
        {
            engine.Logout(module.Name);
        }

        protected void LogIn()
        {
            // On failure the engine's Error text becomes the assert message.
            Assert.True(logIn(engine), engine.Error);
        }

        protected OrderCommandResult Next(string what, Guid id)
        {
            Tuple<string, Guid, OrderCommandResult> r;
            // Waits up to 10 seconds; the failure reads "no submitted", "no edited" or "no
            // canceled".
            Assert.True(results.TryTake(out r, 10000), "no " + what);
            // An entry of another kind or for another order fails the test rather than being
            // skipped, and it has already been taken off the queue.
            Assert.Equal(Tuple.Create(what, id), Tuple.Create(r.Item1, r.Item2));
            return r.Item3;
        }

        // Buys 10 MSFT at 25.5, for the day, on the module's first exchange.
        protected OrderCommandResult Place(Guid id)
        {
            Assert.True(module.PlaceOrder(id, null, "MSFT", 10, 0, TradeType.Buy, OrderType.Limit, SecurityType.Stock, 25.5m, 0, module.SupportedExchanges.First(), ExpirationType.Day, 0, 0, 0, 0, 0), module.Error);
            // Returns only after the submitted result for this same id has arrived.
            return Next("submitted", id);
        }

        protected bool Edit(Guid id, string number)
        {
            // Returns the module's immediate answer without waiting; the caller reads the edited
            // result with Next("edited", id).
            return module.EditOrder(id, number, "MSFT", 20, 0, TradeType.Buy, OrderType.Limit, SecurityType.Stock, 26m, 0, module.SupportedExchanges.First(), ExpirationType.GTC, 0, 0);
        }
    }
}
