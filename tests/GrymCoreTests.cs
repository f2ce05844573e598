/*
 * Checks each of the host API's eight event provider types by building it over ConnectionPoint,
 * subscribing a do-nothing handler twice and disposing it, which must unadvise both sinks.
 * ConnectionPoint serves as both container and point: FindConnectionPoint returns itself wrapped
 * by ComWrap, and Advise hands out cookies that it records in Advised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using GrymHost;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The event providers of the host's API, which the runtime creates when an event of a host object is
    /// subscribed, over a connectable object that records Advise and Unadvise.
    /// </summary>
    public class GrymCoreTests
    {
        class ConnectionPoint : IConnectionPoint, IConnectionPointContainer
        {
            /// <summary>
            /// Cookies currently advised; an empty list after Dispose means every sink was
            /// unadvised.
            /// </summary>
            public readonly List<int> Advised = new List<int>();

            /// <summary>
            /// The cookie is 7 plus the count, so two Advise calls give 7 and 8.
            /// </summary>
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = 7 + Advised.Count; Advised.Add(pdwCookie); }
            public void Unadvise(int dwCookie) { Advised.Remove(dwCookie); }
            /// <summary>
            /// The provider reaches this object through the ComWrap wrapper, as it would reach a
            /// COM connection point.
            /// </summary>
            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { ppCP = ComWrap.Wrap<IConnectionPoint>(this); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        }

        [Fact]
        public void DisposingAProviderUnadvisesTheSinksStillSubscribed()
        {
            Type[] providers = typeof(GrymCore.IMap).Assembly.GetTypes().Where(t => t.Name.EndsWith("_EventProvider")).ToArray();
            // The count pins the set of provider types, so a type added or renamed fails here.
            Assert.Equal(8, providers.Length);
            foreach (Type type in providers)
            {
                var point = new ConnectionPoint();
                // The constructor taking the container can be non-public, hence the binding flags.
                object provider = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { point }, null);
                // One handler subscribed twice holds two sinks.
                MethodInfo add = type.GetMethods().First(m => m.Name.StartsWith("add_"));
                Type handlerType = add.GetParameters()[0].ParameterType;
                MethodInfo invoke = handlerType.GetMethod("Invoke");
                ParameterExpression[] args = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                // A handler of the event's own delegate type, whose body only returns the default
                // of its return type.
                Delegate handler = Expression.Lambda(handlerType, Expression.Default(invoke.ReturnType), args).Compile();
                add.Invoke(provider, new object[] { handler });
                add.Invoke(provider, new object[] { handler });
                // The same delegate subscribed twice advises twice.
                Assert.Equal(2, point.Advised.Count);
                ((IDisposable)provider).Dispose();
                Assert.True(point.Advised.Count == 0, type.Name + " left its sinks advised");
            }
        }
    }
}
