-- Storage of the time-series data containers and of the comments on samples (PostgreSQL).
-- Times are timestamptz: stored as UTC and read back as UTC.

CREATE TABLE IF NOT EXISTS time_series_data_container (
    id serial PRIMARY KEY,
    name text NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS data_samples_comment (
    id serial PRIMARY KEY,
    data_container_id integer NOT NULL REFERENCES time_series_data_container (id),
    time_series_id uuid NOT NULL,
    type text NOT NULL,
    message text NOT NULL,
    created_by text NOT NULL,
    created_time timestamptz NOT NULL,
    updated_by text NOT NULL,
    updated_time timestamptz NOT NULL
);

CREATE TABLE IF NOT EXISTS data_samples_comment_time (
    comment_id integer NOT NULL REFERENCES data_samples_comment (id) ON DELETE CASCADE,
    time timestamptz NOT NULL,
    PRIMARY KEY (comment_id, time)
);
