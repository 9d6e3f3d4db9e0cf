/*
 * Lets ObjectQuery.Include take a lambda instead of a dotted string. PropertyPathVisitor walks the
 * expression and turns its member accesses into a path, which is passed to the string Include. A
 * fresh visitor is made for each call, and GetPropertyPath resets its stack before each visit.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Reflection;

namespace FenraFen
{
    public static class ObjectQueryExtensions
    {
        public static ObjectQuery<T> Include<T>(this ObjectQuery<T> query,
            Expression<Func<T, object>> selector)
        {
            var visitor = new PropertyPathVisitor();
            var path = visitor.GetPropertyPath(selector);
            return query.Include(path);
        }

        private class PropertyPathVisitor : ExpressionVisitor
        {
            private Stack<string> _stack;

            public string GetPropertyPath(Expression expression)
            {
                _stack = new Stack<string>();
                // Visiting x.A.B reaches B before A, so B is pushed first. Enumerating a Stack
                // yields the last pushed item first, giving A then B, which are joined with dots
                // into "A.B".
                Visit(expression);
                return _stack.Aggregate(new StringBuilder(),
                    (sb, name) =>
                        (sb.Length > 0 ? sb.Append(".") : sb).Append(name))
                    .ToString();
            }

            protected override Expression VisitMember(MemberExpression expression)
            {
                if (_stack != null)
                    _stack.Push(expression.Member.Name);
                return base.VisitMember(expression);
            }

            protected override Expression VisitMethodCall(MethodCallExpression expression)
            {
                // For Queryable or Enumerable extension calls such as x.Orders.Select(o =>
                // o.Lines), the later arguments are visited before the source. Lines is therefore
                // pushed before Orders and the path reads "Orders.Lines"; the call itself adds no
                // name.
                if (IsLinqOperator(expression.Method))
                {
                    for (int i = 1; i < expression.Arguments.Count; i++)
                    {
                        Visit(expression.Arguments[i]);
                    }
                    Visit(expression.Arguments[0]);
                    return expression;
                }
                return base.VisitMethodCall(expression);
            }

            private static bool IsLinqOperator(MethodInfo method)
            {
                if (method.DeclaringType != typeof(Queryable) &&
                    method.DeclaringType != typeof(Enumerable))
                    return false;
                return Attribute.GetCustomAttribute(method,
                    typeof(System.Runtime.CompilerServices.ExtensionAttribute)) != null;
            }
        }
    }
}
