/*
 * Keeps a name-keyed cache of data containers and creates missing ones. On first use it loads all
 * containers from the repository into a dictionary, and it does this only once. Each public call
 * holds one async lock, so reading and adding entries never overlap. GetAsync returns the cached
 * container, or saves a new one and caches it. FindAsync filters the cache by exact name.
 */
namespace FendaVia.Em2s.TimeSeries
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Linq.Expressions;
    using Nito.AsyncEx;
    using System.Threading.Tasks;

    public sealed class TimeSeriesDataContainerManager : ITimeSeriesDataContainerManager
    {
        public TimeSeriesDataContainerManager(ITimeSeriesDataContainerRepository repository)
        {
            ValidationHelper.IsNotNull(repository, "repository");
            this.repository = repository;
            this.sync = new AsyncLock();
            // AsyncLazy runs InitializeContainers on the first await, and every later await gets
            // the same dictionary.
            this.containers = new AsyncLazy<IDictionary<string, TimeSeriesDataContainer>>(
                this.InitializeContainers);
        }

        public async Task<TimeSeriesDataContainer> GetAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
        {
            ValidationHelper.IsNotNullOrWhiteSpace(name, "name");
            // The lock covers the lookup, the save and the insert together. So if two concurrent
            // calls ask for the same new name, the container is saved only once, and the second
            // call finds the entry added by the first.
            using (await this.sync.LockAsync(cancellationToken))
            {
                TimeSeriesDataContainer dataContainer;
                if ((await this.containers).TryGetValue(name, out dataContainer))
                {
                    return dataContainer;
                }

                // The info passed here always has a null Id, and the repository's result becomes
                // the new container's id.
                int id = await this.repository
                    .SaveAsync(new TimeSeriesDataContainerInfo(name), cancellationToken);
                dataContainer = new TimeSeriesDataContainer(id, name);
                (await this.containers).Add(name, dataContainer);
                return dataContainer;
            }
        }

        public async Task<IReadOnlyList<TimeSeriesDataContainer>> FindAsync(TimeSeriesDataContainerCriteria criteria, CancellationToken cancellationToken = default(CancellationToken))
        {
            ValidationHelper.IsNotNull(criteria, "criteria");
            using (await this.sync.LockAsync(cancellationToken))
            {
                var dataContainers = (await this.containers).AsEnumerable();
                if (criteria.Name != null)
                {
                    // Names are compared with ordinal equality, the same comparison the
                    // dictionary's default comparer uses, so matching is case-sensitive.
                    dataContainers = dataContainers.Where(dataContainer => dataContainer.Key == criteria.Name);
                }

                // Copied into an array inside the lock, so callers get a snapshot that later
                // additions do not change.
                return dataContainers.Select(dataContainer => dataContainer.Value).ToArray();
            }
        }

        /// <summary>
        /// Runs with CancellationToken.None because the loaded dictionary is shared by every
        /// caller. ToDictionary throws if two entries have the same name, and Id.Value throws if an
        /// entry has no id.
        /// </summary>
        private async Task<IDictionary<string, TimeSeriesDataContainer>> InitializeContainers()
        {
            return (await this.repository.FindAsync(new TimeSeriesDataContainerCriteria(), CancellationToken.None))
                .ToDictionary(
                    info => info.Name,
                    info => new TimeSeriesDataContainer(info.Id.Value, info.Name));
        }

        private readonly AsyncLazy<IDictionary<string, TimeSeriesDataContainer>> containers;
        private readonly AsyncLock sync;
        private readonly ITimeSeriesDataContainerRepository repository;

        /// <summary>
        /// Request to save a new container; its Id is always null.
        /// </summary>
        private sealed class TimeSeriesDataContainerInfo : ITimeSeriesDataContainerInfo
        {
            public TimeSeriesDataContainerInfo(string name)
            {
                ValidationHelper.IsNotNullOrWhiteSpace(name, "name");
                this.Name = name;
            }

            public int? Id
            {
                get { return null; }
            }

            public string Name { get; }
        }
    }
}
