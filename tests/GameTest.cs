/*
 * Base for tests that drive the example world with text commands and read its state back. The
 * field initializer builds a new Host for each test instance, and xUnit makes one instance per
 * test, so each test starts from a fresh world.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Inventory.Logic;
using Example;
using UnityEngine;

namespace ElleLia.Tests
{
    /// <summary>
    /// A test on the example's world, driven by its commands.
    /// </summary>
    public abstract class GameTest
    {
        protected readonly Host _host = new Host();

        protected static IObjectContainer Player => ProjectContainer.Current.Player;

        /// <summary>Runs commands; one string may hold several, separated by commas.</summary>
        protected void Run(params string[] p_commands)
        {
            // Splitting does not trim, so text after a comma reaches the host as written, spaces
            // included.
            foreach (var command in p_commands.SelectMany(p_command => p_command.Split(',')))
                _host.Run(command);
        }

        protected void Strike(int p_times)
        {
            for (var index = 0; index < p_times; index++)
                Run("press E", "wait 1");
        }

        protected GameObject Object(string p_name) => _host.World.Find(p_name);

        protected T Manager<T>(string p_object) => Object(p_object).GetContainer().GetElement<T>(true);

        /// <summary>
        /// Adds up every stack of the item, so an amount split over several stacks counts together;
        /// no stack gives 0.
        /// </summary>
        protected static int Amount(string p_item) => Player.GetElement<IInventoryObjectManager>().Stacks
            .Where(p_stack => p_stack.Item.Name == p_item).Sum(p_stack => p_stack.Amount);
    }
}
